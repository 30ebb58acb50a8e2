/*
 * ImageButton that loads its own image pair, sets its caption, and returns DialogResult.Cancel
 * when clicked on a modal form.
 */
using System.Windows.Forms;

public sealed class CancelButton : ImageButton
{
	public CancelButton()
	{
		this.LoadImages(ResourceStringDecoder.GetString(1853114366));
		this.Text = ResourceStringDecoder.GetString(1853113868);
		this.DialogResult = DialogResult.Cancel;
	}
}
