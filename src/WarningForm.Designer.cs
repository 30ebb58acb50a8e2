using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class WarningForm
{
	private void InitializeComponent()
	{
		this.components = new Container();
		this.panel1 = new Panel();
		this.label1 = new Label();
		this.btnOk = new Button();
		this.btnCancel = new Button();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// panel1
		this.panel1.BorderStyle = BorderStyle.Fixed3D;
		this.panel1.Controls.Add(this.label1);
		this.panel1.Location = new Point(0, 0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new Size(420, 110);
		this.panel1.TabIndex = 0;
		// label1
		this.label1.Dock = DockStyle.Fill;
		this.label1.Name = "label1";
		this.label1.TabIndex = 0;
		this.label1.TextAlign = ContentAlignment.MiddleCenter;
		// btnOk
		this.btnOk.DialogResult = DialogResult.Yes;
		this.btnOk.Location = new Point(80, 120);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new Size(120, 30);
		this.btnOk.TabIndex = 1;
		this.btnOk.Text = "Ano";
		// btnCancel
		this.btnCancel.DialogResult = DialogResult.No;
		this.btnCancel.Location = new Point(220, 120);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new Size(120, 30);
		this.btnCancel.TabIndex = 2;
		this.btnCancel.Text = "Ne";
		// WarningForm
		this.AcceptButton = this.btnOk;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new Size(420, 160);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.btnOk);
		this.Controls.Add(this.btnCancel);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Name = "WarningForm";
		this.Text = "Upozornění";
		this.StartPosition = FormStartPosition.CenterParent;
		this.panel1.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
