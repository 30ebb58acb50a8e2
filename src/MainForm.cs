/*
 * Main window that keeps all records in a single-table DataSet, exposes them through a sorted
 * DataView, and loads saved rows from an XML file in the working directory whenever that file
 * exists. The table gets seven string columns. The same table name is used both to create the
 * table and to look it up again for the view. AcceptChanges runs after ReadXml so loaded rows
 * count as unchanged. The designer controls are built only after the data is ready, and help is
 * wired up after that.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	public DataSet Records;

	public DataTable RecordTable;

	public DataView RecordView;

	public string FilePath;

	private IContainer components;

	private MenuStrip mnuMain;

	private ToolStripMenuItem mnuItemFile;

	private ToolStripMenuItem mnuItemEdit;

	private ToolStripMenuItem mnuItemView;

	private ToolStripMenuItem mnuItemWindows;

	private ToolStripMenuItem mnuItemHelp;

	private GradientLabel lblMenuStrip;

	private Label lblTitle;

	private HelpProvider helpProvider;

	/// <summary>
	/// Field initializers run before the constructor body, so HelpLocation is already set when the
	/// help provider is configured.
	/// </summary>
	public string HelpLocation = ResourceStringDecoder.GetString(1853116168);

	public MainForm()
	{
		this.Records = new DataSet();
		this.RecordTable = new DataTable(ResourceStringDecoder.GetString(1853116229));
		string[] items = new string[]
										{
										ResourceStringDecoder.GetString(1853116251),
										ResourceStringDecoder.GetString(1853116266),
										ResourceStringDecoder.GetString(1853116296),
										ResourceStringDecoder.GetString(1853116327),
										ResourceStringDecoder.GetString(1853116362),
										ResourceStringDecoder.GetString(1853116371),
										ResourceStringDecoder.GetString(1853115944)
										};
		TableBuilder.AddColumn(this.RecordTable, items);
		this.Records.Tables.Add(this.RecordTable);
		// The view finds its table by name, so this string has to match the one passed to the
		// table at creation.
		this.RecordView = new DataView(this.Records.Tables[ResourceStringDecoder.GetString(1853116229)]);
		// The sort expression has to name existing columns, or setting Sort throws.
		this.RecordView.Sort = ResourceStringDecoder.GetString(1853115975);
		string path = Directory.GetCurrentDirectory();
		this.FilePath = path + ResourceStringDecoder.GetString(1853116008);
		FileInfo fileInfo = new FileInfo(this.FilePath);
		if (fileInfo.Exists)
		{
			this.Records.ReadXml(this.FilePath);
			// Without this, every row read from the file would be marked Added.
			this.Records.AcceptChanges();
		}
		this.InitializeComponent();
		// Set after InitializeComponent, which creates helpProvider; running it earlier would
		// dereference null.
		this.helpProvider.HelpNamespace = this.HelpLocation;
		this.helpProvider.SetShowHelp(this, true);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
