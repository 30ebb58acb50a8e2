/// <summary>
/// Instances hold no state; the static LoadImage is what callers use.
/// </summary>
public sealed class ImageLoader
{
	public ImageLoader()
	{
	}
}
