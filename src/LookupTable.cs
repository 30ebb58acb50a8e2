/*
 * Builds a named DataTable with two string columns whose names come from ResourceStringDecoder.
 */
using System.Data;

public sealed class LookupTable : DataTable
{
	public LookupTable()
	{
		this.TableName = ResourceStringDecoder.GetString(1853114060);
		string[] columns = new string[]
		{
			ResourceStringDecoder.GetString(1853114048),
			ResourceStringDecoder.GetString(1853114068)
		};
		TableBuilder.AddColumn(this, columns);
	}
}
