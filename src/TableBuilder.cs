/// <summary>
/// Instances hold no state; the static AddColumn is what callers use.
/// </summary>
public sealed class TableBuilder
{
	public TableBuilder()
	{
	}
}
