using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class DriveSelectionForm
{
	private void InitializeComponent()
	{
		this.components = new Container();
		this.recordGrid = new RecordGrid();
		this.driveBox = new ComboBox();
		this.btnNew = new Button();
		this.TextBox1 = new TextBox();
		this.TextBox2 = new TextBox();
		this.label1 = new Label();
		this.label2 = new Label();
		this.label3 = new Label();
		this.label4 = new Label();
		this.btnOk = new OkButton();
		this.btnCancel = new CancelButton();
		this.btnSelectFile = new Button();
		this.helpProvider = new HelpProvider();
		((ISupportInitialize)this.recordGrid).BeginInit();
		this.SuspendLayout();
		// label1
		this.label1.Location = new Point(12, 15);
		this.label1.Size = new Size(100, 22);
		this.label1.Text = "Jednotka:";
		// driveBox
		this.driveBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.driveBox.Location = new Point(120, 12);
		this.driveBox.Size = new Size(200, 25);
		this.driveBox.TabIndex = 0;
		// btnNew
		this.btnNew.Location = new Point(340, 10);
		this.btnNew.Size = new Size(120, 30);
		this.btnNew.TabIndex = 1;
		this.btnNew.Text = "Nový";
		// label2
		this.label2.Location = new Point(12, 52);
		this.label2.Size = new Size(100, 22);
		this.label2.Text = "Název:";
		// TextBox1
		this.TextBox1.Location = new Point(120, 49);
		this.TextBox1.Size = new Size(340, 25);
		this.TextBox1.TabIndex = 2;
		// label3
		this.label3.Location = new Point(12, 89);
		this.label3.Size = new Size(100, 22);
		this.label3.Text = "Soubor:";
		// TextBox2
		this.TextBox2.Location = new Point(120, 86);
		this.TextBox2.Size = new Size(300, 25);
		this.TextBox2.TabIndex = 3;
		// btnSelectFile
		this.btnSelectFile.Location = new Point(425, 85);
		this.btnSelectFile.Size = new Size(35, 27);
		this.btnSelectFile.TabIndex = 4;
		this.btnSelectFile.Text = "...";
		// label4
		this.label4.Location = new Point(12, 124);
		this.label4.Size = new Size(448, 22);
		this.label4.Text = "Záznamy:";
		// recordGrid
		this.recordGrid.Location = new Point(12, 150);
		this.recordGrid.Size = new Size(448, 200);
		this.recordGrid.TabIndex = 5;
		// btnOk
		this.btnOk.DialogResult = DialogResult.OK;
		this.btnOk.Location = new Point(210, 362);
		this.btnOk.TabIndex = 6;
		// btnCancel
		this.btnCancel.Location = new Point(340, 362);
		this.btnCancel.TabIndex = 7;
		// DriveSelectionForm
		this.AcceptButton = this.btnOk;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new Size(472, 404);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.driveBox);
		this.Controls.Add(this.btnNew);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.TextBox1);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.TextBox2);
		this.Controls.Add(this.btnSelectFile);
		this.Controls.Add(this.label4);
		this.Controls.Add(this.recordGrid);
		this.Controls.Add(this.btnOk);
		this.Controls.Add(this.btnCancel);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Výběr jednotky";
		((ISupportInitialize)this.recordGrid).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
