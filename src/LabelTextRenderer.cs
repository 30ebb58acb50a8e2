/*
 * Draws a Label's text with GDI+ DrawString using any brush, turning the label's TextAlign,
 * RightToLeft and UseMnemonic settings into a StringFormat. DrawLabel lays the text out in the
 * client rectangle shifted by x and y, and disposes the format once drawing is done. The two
 * mapping methods split the nine ContentAlignment values into a vertical part and a horizontal
 * part.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

public sealed class LabelTextRenderer
{
	public LabelTextRenderer()
	{
	}

	public static void DrawLabel(Label owner, Graphics graphics, Brush brush, int x, int y)
	{
		Rectangle rectangle = owner.ClientRectangle;
		// A nonzero offset shifts the whole layout box, so the text moves but keeps the label's
		// alignment.
		rectangle.X += x;
		rectangle.Y += y;
		using (StringFormat format = CreateStringFormat(owner))
		{
			graphics.DrawString(owner.Text, owner.Font, brush, rectangle, format);
		}
	}

	public static StringFormat CreateStringFormat(Label owner)
	{
		StringFormat stringFormat = new StringFormat();
		stringFormat.LineAlignment = LabelTextRenderer.ToLineAlignment(owner.TextAlign);
		stringFormat.Alignment = LabelTextRenderer.ToHorizontalAlignment(owner.TextAlign);
		LabelTextRenderer.ApplyRightToLeft(owner, stringFormat);
		LabelTextRenderer.ApplyMnemonicPrefix(owner, stringFormat);
		return stringFormat;
	}

	public static void ApplyMnemonicPrefix(Label owner, StringFormat format)
	{
		if (owner.UseMnemonic)
		{
			// Show underlines the character that follows an ampersand; otherwise the format keeps
			// its default prefix handling.
			format.HotkeyPrefix = HotkeyPrefix.Show;
		}
	}

	public static void ApplyRightToLeft(Label owner, StringFormat format)
	{
		if (owner.RightToLeft == RightToLeft.Yes)
		{
			format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
		}
	}

	public static StringAlignment ToLineAlignment(ContentAlignment align)
	{
		switch (align)
		{
			case ContentAlignment.MiddleLeft:
			case ContentAlignment.MiddleCenter:
			case ContentAlignment.MiddleRight:
				return StringAlignment.Center;
			case ContentAlignment.BottomLeft:
			case ContentAlignment.BottomCenter:
			case ContentAlignment.BottomRight:
				return StringAlignment.Far;
			// The Top values fall through to this case and map to Near.
			default:
				return StringAlignment.Near;
		}
	}

	public static StringAlignment ToHorizontalAlignment(ContentAlignment align)
	{
		switch (align)
		{
			case ContentAlignment.TopLeft:
			case ContentAlignment.MiddleLeft:
			case ContentAlignment.BottomLeft:
				return StringAlignment.Near;
			case ContentAlignment.TopCenter:
			case ContentAlignment.MiddleCenter:
			case ContentAlignment.BottomCenter:
				return StringAlignment.Center;
			// The Right values fall through to this case, so for example BottomRight gives Far on
			// both axes.
			default:
				return StringAlignment.Far;
		}
	}
}
