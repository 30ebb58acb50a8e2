using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed class GradientLabel : Label
{
	public GradientLabel()
	{
	}

	/// <summary>
	/// Overridden without new behaviour; reading and writing go straight to the base label.
	/// </summary>
	public override string Text
	{
		get
		{
			return base.Text;
		}
		set
		{
			base.Text = value;
		}
	}

	public Color GetGradientColor()
	{
		return this.gradientColor;
	}

	public void SetGradientColor(Color value)
	{
		this.gradientColor = value;
		this.Invalidate();
	}

	public float GetGradientAngle()
	{
		return this.gradientAngle;
	}

	public void SetGradientAngle(float value)
	{
		this.gradientAngle = value;
		this.Invalidate();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		// Paints only the text with the gradient brush; the base background painting is skipped.
		using (Brush brush = this.CreateGradientBrush())
		{
			LabelTextRenderer.DrawLabel(this, e.Graphics, brush, 0, 0);
		}
	}

	private Rectangle GetGradientBounds()
	{
		// The gradient spans the label's client area, where DrawLabel draws the text.
		return this.ClientRectangle;
	}

	protected Brush CreateGradientBrush()
	{
		return new LinearGradientBrush(this.GetGradientBounds(), this.ForeColor, this.gradientColor, this.gradientAngle);
	}

	private Color gradientColor = Color.White;

	private float gradientAngle = 45f;
}
