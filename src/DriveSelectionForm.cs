/*
 * Dialog whose combo box lists the name of each drive that DriveInfo.GetDrives reports, in the
 * order returned, with the first entry selected on open. InitializeComponent has to run before the
 * list is filled, because it creates driveBox. Dispose releases the designer container only when
 * disposing is true, then lets the base form finish.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

public sealed partial class DriveSelectionForm : Form
{
	public DriveSelectionForm()
	{
		this.InitializeComponent();
		// Adds every name in one call, so the combo box order matches the array from
		// GetDriveNames.
		driveBox.Items.AddRange(this.GetDriveNames());
		driveBox.SelectedIndex = 0;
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
	/// Names of this machine's drives; a running system always has at least one.
	/// </summary>
	private string[] GetDriveNames()
	{
		DriveInfo[] drives = DriveInfo.GetDrives();
		// One slot per drive, so names[i] always corresponds to drives[i].
		string[] names = new string[drives.Length];
		for (int i = 0; i < drives.Length; i++)
		{
			names[i] = drives[i].Name;
		}
		return names;
	}

	private Container components;

	private RecordGrid recordGrid;

	private CancelButton btnCancel;

	private ComboBox driveBox;

	private Button btnNew;

	private TextBox TextBox1;

	private Label label1;

	private Label label2;

	private OkButton btnOk;

	private DriveInfo selectedDrive;

	private bool flag;

	private MainForm mainForm;

	private DataView dataView;

	private Label label3;

	private Button btnSelectFile;

	private TextBox TextBox2;

	private Label label4;

	private HelpProvider helpProvider;

	private int count;
}
