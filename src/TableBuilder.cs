using System.Data;

/// <summary>
/// Instances hold no state; the static AddColumn is what callers use.
/// </summary>
public sealed class TableBuilder
{
	public TableBuilder()
	{
	}

	/// <summary>
	/// Adds one column per name to the table, in the order given.
	/// </summary>
	public static void AddColumn(DataTable table, string[] names)
	{
		foreach (string name in names)
		{
			table.Columns.Add(name);
		}
	}
}
