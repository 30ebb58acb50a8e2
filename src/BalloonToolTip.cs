using System.ComponentModel;
using System.Windows.Forms;

public sealed class BalloonToolTip : ToolTip
{
	public BalloonToolTip()
	{
		this.UseAnimation = true;
		this.AutoPopDelay = 6000;
		this.AutomaticDelay = 6000;
		this.InitialDelay = 10;
		this.ReshowDelay = 10;
		this.IsBalloon = true;
		this.OwnerDraw = false;
	}

	/// <summary>
	/// The base constructor adds this tooltip to the container, so it is disposed along with it.
	/// </summary>
	public BalloonToolTip(IContainer container) : base(container)
	{
		this.UseAnimation = true;
		this.AutoPopDelay = 6000;
		this.AutomaticDelay = 6000;
		this.InitialDelay = 10;
		this.ReshowDelay = 10;
		this.IsBalloon = true;
		this.OwnerDraw = false;
	}
}
