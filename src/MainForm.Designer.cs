using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm
{
	private void InitializeComponent()
	{
		this.components = new Container();
		this.mnuMain = new MenuStrip();
		this.mnuItemFile = new ToolStripMenuItem();
		this.mnuItemEdit = new ToolStripMenuItem();
		this.mnuItemView = new ToolStripMenuItem();
		this.mnuItemWindows = new ToolStripMenuItem();
		this.mnuItemHelp = new ToolStripMenuItem();
		this.lblMenuStrip = new GradientLabel();
		this.lblTitle = new Label();
		this.helpProvider = new HelpProvider();
		this.mnuMain.SuspendLayout();
		this.SuspendLayout();
		// mnuMain
		this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuItemFile, this.mnuItemEdit, this.mnuItemView, this.mnuItemWindows, this.mnuItemHelp });
		this.mnuMain.Location = new Point(0, 0);
		this.mnuMain.Size = new Size(792, 24);
		this.mnuMain.TabIndex = 0;
		// mnuItemFile
		this.mnuItemFile.Text = "Soubor";
		this.mnuItemFile.DropDownItems.Add("Výběr jednotky...", null, new EventHandler(this.DriveSelectionClick));
		// mnuItemEdit
		this.mnuItemEdit.Text = "Úpravy";
		this.mnuItemEdit.DropDownItems.Add("Doplnění knihovny...", null, new EventHandler(this.SelectClick));
		// mnuItemView
		this.mnuItemView.Text = "Zobrazit";
		this.mnuItemView.DropDownItems.Add("Globální úklid knihovny...", null, new EventHandler(this.BrowseClick));
		// mnuItemWindows
		this.mnuItemWindows.Text = "Okna";
		// mnuItemHelp
		this.mnuItemHelp.Text = "Nápověda";
		this.mnuItemHelp.Click += new EventHandler(this.HelpClick);
		// lblMenuStrip
		this.lblMenuStrip.Dock = DockStyle.Top;
		this.lblMenuStrip.Size = new Size(792, 8);
		this.lblMenuStrip.SetGradientColor(Color.Khaki);
		// lblTitle
		this.lblTitle.Dock = DockStyle.Fill;
		this.lblTitle.Font = new Font(this.Font.FontFamily, 15.75F, FontStyle.Bold);
		this.lblTitle.Text = "Údržba knihovny";
		this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
		// MainForm
		this.ClientSize = new Size(792, 566);
		this.Controls.Add(this.lblTitle);
		this.Controls.Add(this.lblMenuStrip);
		this.Controls.Add(this.mnuMain);
		this.MainMenuStrip = this.mnuMain;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Údržba knihovny";
		this.mnuMain.ResumeLayout(false);
		this.mnuMain.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	private void DriveSelectionClick(object sender, EventArgs e)
	{
		using (DriveSelectionForm driveSelectionForm = new DriveSelectionForm())
		{
			driveSelectionForm.ShowDialog(this);
		}
	}

	private void SelectClick(object sender, EventArgs e)
	{
		RecordFilterForm.ShowSelect(this);
	}

	private void BrowseClick(object sender, EventArgs e)
	{
		RecordFilterForm.ShowBrowse(this);
	}

	private void HelpClick(object sender, EventArgs e)
	{
		Help.ShowHelp(this, this.HelpLocation);
	}
}
