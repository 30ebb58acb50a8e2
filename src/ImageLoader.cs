using System.Drawing;
using System.IO;
using System.Reflection;

/// <summary>
/// Instances hold no state; the static LoadImage is what callers use.
/// </summary>
public sealed class ImageLoader
{
	public ImageLoader()
	{
	}

	/// <summary>
	/// Loads the named image embedded in the program, scaled when width and height are above 0.
	/// An image that is not embedded gives a blank placeholder of the same size, 18 x 18 for 0.
	/// </summary>
	public static Image LoadImage(string name, int width, int height)
	{
		Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
		if (stream == null)
		{
			return new Bitmap(width > 0 ? width : 18, height > 0 ? height : 18);
		}
		Image image = Image.FromStream(stream);
		if (width > 0 && height > 0)
		{
			// The scaled copy is all that is returned, so the unscaled image is released here.
			using (image)
			{
				return new Bitmap(image, width, height);
			}
		}
		return image;
	}
}
