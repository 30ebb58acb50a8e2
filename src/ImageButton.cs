/*
 * Button that shows image 0 of its own 18 x 18 ImageList at rest and image 1 while the mouse is
 * held down, swapping on MouseDown and MouseUp. Subclasses call LoadImages with a base name, which
 * adds two images in a fixed order, so the first one loaded is the resting image. The list belongs
 * to the button and is disposed with it.
 */
using System.Drawing;
using System.Windows.Forms;

public class ImageButton : Button
{
	protected ImageList imageList;

	public ImageButton()
	{
		this.imageList = new ImageList();
		this.imageList.ImageSize = new Size(18, 18);
		this.ImageList = this.imageList;
		// Index 0 is set before any image exists; it takes effect once LoadImages has filled the
		// list.
		this.ImageIndex = 0;
		this.Size = new Size(120, 30);
		this.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
		this.ImageAlign = ContentAlignment.MiddleLeft;
		this.MouseUp += new MouseEventHandler(this.HandleMouseUp);
		this.MouseDown += new MouseEventHandler(this.HandleMouseDown);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.imageList.Dispose();
		}
		base.Dispose(disposing);
	}

	protected void LoadImages(string name)
	{
		// The first suffix fills index 0, the resting image; the second fills index 1, the pressed
		// image.
		this.imageList.Images.Add(ImageLoader.LoadImage(name + ResourceStringDecoder.GetString(1853114326), 0, 0));
		this.imageList.Images.Add(ImageLoader.LoadImage(name + ResourceStringDecoder.GetString(1853114345), 0, 0));
	}

	private void HandleMouseDown(object sender, MouseEventArgs e)
	{
		this.ImageIndex = 1;
	}

	/// <summary>
	/// Virtual so subclasses can add work on release; an override that skips the base call leaves
	/// the pressed image showing.
	/// </summary>
	protected virtual void HandleMouseUp(object sender, MouseEventArgs e)
	{
		this.ImageIndex = 0;
	}
}
