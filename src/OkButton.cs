/// <summary>
/// ImageButton that loads its image pair and sets its caption text.
/// </summary>
public sealed class OkButton : ImageButton
{
	public OkButton()
	{
		this.LoadImages(ResourceStringDecoder.GetString(1853113884));
		this.Text = ResourceStringDecoder.GetString(1853113874);
	}
}
