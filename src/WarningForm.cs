using System.ComponentModel;
using System.Media;
using System.Windows.Forms;

public sealed partial class WarningForm : Form
{
	public WarningForm()
	{
		this.InitializeComponent();
		// Plays the exclamation sound once, each time a warning form is created.
		SystemSounds.Exclamation.Play();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Shows the message in a modal warning; btnOk answers Yes and btnCancel answers No.
	/// </summary>
	public static DialogResult Confirm(string message)
	{
		using (WarningForm warningForm = new WarningForm())
		{
			warningForm.label1.Text = message;
			return warningForm.ShowDialog();
		}
	}

	private Container components;

	private Panel panel1;

	private Label label1;

	private Button btnOk;

	private Button btnCancel;
}
