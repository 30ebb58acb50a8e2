/*
 * A modal dialog that shows the main form's records in a read-only grid and filters them with up
 * to two column, operator and value predicates. The two predicates are joined with "and" into the
 * DataView's RowFilter. The static Show methods create the form, set its mode and owner, and show
 * it. Load then binds the owner's view and table, fills both column lists and applies an empty
 * filter. Picking a column fills that panel's operator list by column type, and leaving a panel
 * rebuilds its predicate and refilters. In mode 1 a delete button removes every row the filter
 * matches and saves the data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

public sealed class RecordFilterForm : Form {
    private IContainer components;
    private RecordGrid recordGrid;
    private Panel headerPanel;
    private Panel footerPanel;
    private Label firstLabel;
    private Label secondLabel;
    private ComboBox firstColumnBox;
    private ComboBox firstOperatorBox;
    private TextBox firstValueBox;
    private ComboBox secondColumnBox;
    private ComboBox secondOperatorBox;
    private TextBox secondValueBox;
    private CancelButton closeButton;
    private Label titleLabel;
    private BalloonToolTip toolTip;
    private HelpProvider helpProvider;
    private Panel secondPredicatePanel;
    private Panel firstPredicatePanel;
    private Button clearSecondButton;
    private Button clearFirstButton;
    private Label countLabel;
    private Button deleteButton;
    /// <summary>
    /// Mode 0 hides the delete button; SetMode treats any other value as mode 1.
    /// </summary>
    private int mode;
    /// <summary>
    /// Each operator's position in these arrays is the case number that ComposePredicate switches
    /// on.
    /// </summary>
    private string[] stringOperators;
    private string[] numberOperators;
    /// <summary>
    /// The table supplies column names and types, while the view is what the grid shows and
    /// RowFilter narrows. Load takes both from mainForm.
    /// </summary>
    private DataTable table;
    private DataView view;
    private MainForm mainForm;
    private string secondColumnName;
    /// <summary>
    /// An empty string means the predicate is unset, and ApplyFilter and the clear buttons rely on
    /// that.
    /// </summary>
    private string firstFilter = string.Empty;
    private string secondFilter = string.Empty;

    public RecordFilterForm() {
       // Runs first, because the controls used below, such as helpProvider, are created there.
       this.InitializeComponent();
       this.Text = ResourceStringDecoder.GetString(1853117875);
       this.helpProvider.SetShowHelp(this, true);
       this.stringOperators = new string[] {
          ResourceStringDecoder.GetString(1853117928),
          ResourceStringDecoder.GetString(1853117950),
          ResourceStringDecoder.GetString(1853117469),
          ResourceStringDecoder.GetString(1853117484),
          ResourceStringDecoder.GetString(1853117492),
          ResourceStringDecoder.GetString(1853117505),
          ResourceStringDecoder.GetString(1853117560),
          ResourceStringDecoder.GetString(1853117571),
          ResourceStringDecoder.GetString(1853117606)
       };
       // Holds the first six entries of stringOperators, so non-string columns can only reach
       // cases 0 to 5 of ComposePredicate.
       this.numberOperators = new string[] {
          ResourceStringDecoder.GetString(1853117928),
          ResourceStringDecoder.GetString(1853117950),
          ResourceStringDecoder.GetString(1853117469),
          ResourceStringDecoder.GetString(1853117484),
          ResourceStringDecoder.GetString(1853117492),
          ResourceStringDecoder.GetString(1853117505)
       };
    }

    protected override void Dispose(bool disposing) {
       if (disposing && this.components != null) {
          this.components.Dispose();
       }
       base.Dispose(disposing);
    }

    private void InitializeComponent() {
       this.components = new Container();
       DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
       DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
       this.headerPanel = new Panel();
       this.titleLabel = new Label();
       this.footerPanel = new Panel();
       this.countLabel = new Label();
       this.secondPredicatePanel = new Panel();
       this.clearSecondButton = new Button();
       this.secondColumnBox = new ComboBox();
       this.secondValueBox = new TextBox();
       this.secondLabel = new Label();
       this.secondOperatorBox = new ComboBox();
       this.firstPredicatePanel = new Panel();
       this.clearFirstButton = new Button();
       this.firstOperatorBox = new ComboBox();
       this.firstLabel = new Label();
       this.firstValueBox = new TextBox();
       this.firstColumnBox = new ComboBox();
       this.helpProvider = new HelpProvider();
       this.deleteButton = new Button();
       this.recordGrid = new RecordGrid();
       this.closeButton = new CancelButton();
       this.toolTip = new BalloonToolTip(this.components);
       this.headerPanel.SuspendLayout();
       this.footerPanel.SuspendLayout();
       this.secondPredicatePanel.SuspendLayout();
       this.firstPredicatePanel.SuspendLayout();
       ((ISupportInitialize)this.recordGrid).BeginInit();
       this.SuspendLayout();
       // headerPanel
       this.headerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
       this.headerPanel.BorderStyle = BorderStyle.Fixed3D;
       this.headerPanel.Controls.Add(this.titleLabel);
       this.headerPanel.Location = new Point(0, 0);
       this.headerPanel.Name = ResourceStringDecoder.GetString(1853117643);
       this.headerPanel.Size = new Size(794, 52);
       this.headerPanel.TabIndex = 1;
       this.headerPanel.Text = ResourceStringDecoder.GetString(1853117656);
       // titleLabel
       this.titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
       this.titleLabel.Font = new Font(ResourceStringDecoder.GetString(1853115902), 15.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
       this.titleLabel.Location = new Point(-1, 0);
       this.titleLabel.Name = ResourceStringDecoder.GetString(1853115610);
       this.titleLabel.Size = new Size(793, 50);
       this.titleLabel.TabIndex = 1;
       this.titleLabel.Text = ResourceStringDecoder.GetString(1853117199);
       this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
       // footerPanel
       this.footerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
       this.footerPanel.BorderStyle = BorderStyle.Fixed3D;
       this.footerPanel.Controls.Add(this.deleteButton);
       this.footerPanel.Controls.Add(this.countLabel);
       this.footerPanel.Controls.Add(this.secondPredicatePanel);
       this.footerPanel.Controls.Add(this.firstPredicatePanel);
       this.footerPanel.Controls.Add(this.closeButton);
       this.footerPanel.Location = new Point(0, 482);
       this.footerPanel.Name = ResourceStringDecoder.GetString(1853117225);
       this.footerPanel.Size = new Size(790, 84);
       this.footerPanel.TabIndex = 7;
       this.footerPanel.Text = ResourceStringDecoder.GetString(1853117240);
       // countLabel
       this.countLabel.ImageAlign = ContentAlignment.MiddleRight;
       this.countLabel.Location = new Point(611, 6);
       this.countLabel.Name = ResourceStringDecoder.GetString(1853117232);
       this.countLabel.Size = new Size(172, 19);
       this.countLabel.TabIndex = 12;
       this.countLabel.Text = ResourceStringDecoder.GetString(1853117258);
       this.countLabel.TextAlign = ContentAlignment.MiddleRight;
       // secondPredicatePanel
       this.secondPredicatePanel.Controls.Add(this.clearSecondButton);
       this.secondPredicatePanel.Controls.Add(this.secondColumnBox);
       this.secondPredicatePanel.Controls.Add(this.secondValueBox);
       this.secondPredicatePanel.Controls.Add(this.secondLabel);
       this.secondPredicatePanel.Controls.Add(this.secondOperatorBox);
       this.secondPredicatePanel.Font = new Font(ResourceStringDecoder.GetString(1853115902), 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
       this.secondPredicatePanel.Location = new Point(0, 31);
       this.secondPredicatePanel.Name = ResourceStringDecoder.GetString(1853117279);
       this.secondPredicatePanel.Size = new Size(535, 28);
       this.secondPredicatePanel.TabIndex = 11;
       this.secondPredicatePanel.Leave += new EventHandler(this.SecondPredicateLeave);
       // clearSecondButton
       this.clearSecondButton.Font = new Font(ResourceStringDecoder.GetString(1853117293), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
       this.clearSecondButton.ForeColor = Color.Red;
       this.clearSecondButton.Location = new Point(503, 3);
       this.clearSecondButton.Name = ResourceStringDecoder.GetString(1853117306);
       this.clearSecondButton.Size = new Size(23, 23);
       this.clearSecondButton.TabIndex = 12;
       this.clearSecondButton.TabStop = false;
       this.clearSecondButton.Text = ResourceStringDecoder.GetString(1853117327);
       this.toolTip.SetToolTip(this.clearSecondButton, ResourceStringDecoder.GetString(1853117319));
       this.clearSecondButton.UseVisualStyleBackColor = true;
       this.clearSecondButton.Click += new EventHandler(this.ClearSecondClick);
       // secondColumnBox
       this.secondColumnBox.Location = new Point(86, 2);
       this.secondColumnBox.Name = ResourceStringDecoder.GetString(1853117368);
       this.secondColumnBox.Size = new Size(125, 25);
       this.secondColumnBox.TabIndex = 5;
       this.secondColumnBox.SelectedIndexChanged += new EventHandler(this.SecondColumnChanged);
       // secondValueBox
       this.secondValueBox.Location = new Point(364, 2);
       this.secondValueBox.Name = ResourceStringDecoder.GetString(1853117391);
       this.secondValueBox.Size = new Size(130, 25);
       this.secondValueBox.TabIndex = 7;
       // secondLabel
       this.secondLabel.AutoSize = true;
       this.secondLabel.Location = new Point(25, 7);
       this.secondLabel.Name = ResourceStringDecoder.GetString(1853117404);
       this.secondLabel.Size = new Size(53, 17);
       this.secondLabel.TabIndex = 1;
       this.secondLabel.Text = ResourceStringDecoder.GetString(1853117393);
       // secondOperatorBox
       this.secondOperatorBox.Location = new Point(225, 2);
       this.secondOperatorBox.Name = ResourceStringDecoder.GetString(1853117409);
       this.secondOperatorBox.Size = new Size(124, 25);
       this.secondOperatorBox.TabIndex = 6;
       this.secondOperatorBox.SelectedIndexChanged += new EventHandler(this.SecondOperatorChanged);
       // firstPredicatePanel
       this.firstPredicatePanel.Controls.Add(this.clearFirstButton);
       this.firstPredicatePanel.Controls.Add(this.firstOperatorBox);
       this.firstPredicatePanel.Controls.Add(this.firstLabel);
       this.firstPredicatePanel.Controls.Add(this.firstValueBox);
       this.firstPredicatePanel.Controls.Add(this.firstColumnBox);
       this.firstPredicatePanel.Font = new Font(ResourceStringDecoder.GetString(1853115902), 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
       this.firstPredicatePanel.Location = new Point(0, 3);
       this.firstPredicatePanel.Name = ResourceStringDecoder.GetString(1853117424);
       this.firstPredicatePanel.Size = new Size(535, 28);
       this.firstPredicatePanel.TabIndex = 10;
       this.firstPredicatePanel.Leave += new EventHandler(this.FirstPredicateLeave);
       // clearFirstButton
       this.clearFirstButton.Font = new Font(ResourceStringDecoder.GetString(1853117293), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
       this.clearFirstButton.ForeColor = Color.Red;
       this.clearFirstButton.Location = new Point(503, 3);
       this.clearFirstButton.Name = ResourceStringDecoder.GetString(1853116934);
       this.clearFirstButton.Size = new Size(23, 23);
       this.clearFirstButton.TabIndex = 11;
       this.clearFirstButton.TabStop = false;
       this.clearFirstButton.Text = ResourceStringDecoder.GetString(1853117327);
       this.toolTip.SetToolTip(this.clearFirstButton, ResourceStringDecoder.GetString(1853116955));
       this.clearFirstButton.UseVisualStyleBackColor = true;
       this.clearFirstButton.Click += new EventHandler(this.ClearFirstClick);
       // firstOperatorBox
       this.firstOperatorBox.Items.AddRange(new object[] { ResourceStringDecoder.GetString(1853117004) });
       this.firstOperatorBox.Location = new Point(225, 2);
       this.firstOperatorBox.Name = ResourceStringDecoder.GetString(1853116998);
       this.firstOperatorBox.Size = new Size(124, 25);
       this.firstOperatorBox.TabIndex = 3;
       this.firstOperatorBox.SelectedIndexChanged += new EventHandler(this.FirstOperatorChanged);
       // firstLabel
       this.firstLabel.Location = new Point(25, 6);
       this.firstLabel.Name = ResourceStringDecoder.GetString(1853117013);
       this.firstLabel.Size = new Size(56, 19);
       this.firstLabel.TabIndex = 0;
       this.firstLabel.Text = ResourceStringDecoder.GetString(1853117034);
       // firstValueBox
       this.firstValueBox.Location = new Point(364, 2);
       this.firstValueBox.Name = ResourceStringDecoder.GetString(1853117050);
       this.firstValueBox.Size = new Size(130, 25);
       this.firstValueBox.TabIndex = 4;
       // firstColumnBox
       this.firstColumnBox.Location = new Point(87, 2);
       this.firstColumnBox.Name = ResourceStringDecoder.GetString(1853117071);
       this.firstColumnBox.Size = new Size(125, 25);
       this.firstColumnBox.TabIndex = 2;
       this.firstColumnBox.SelectedIndexChanged += new EventHandler(this.FirstColumnChanged);
       // deleteButton
       this.deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
       this.deleteButton.Location = new Point(104, 44);
       this.deleteButton.Name = ResourceStringDecoder.GetString(1853117086);
       this.deleteButton.Size = new Size(120, 30);
       this.deleteButton.TabIndex = 13;
       this.deleteButton.Text = ResourceStringDecoder.GetString(1853117075);
       this.deleteButton.UseVisualStyleBackColor = true;
       this.deleteButton.Click += new EventHandler(this.DeleteClick);
       // recordGrid
       this.recordGrid.SetLayoutMode(0);
       this.recordGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
       this.recordGrid.BackgroundColor = SystemColors.ControlLight;
       this.recordGrid.SetColumnSpecs(null);
       headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
       headerStyle.BackColor = Color.Khaki;
       headerStyle.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
       headerStyle.ForeColor = SystemColors.WindowText;
       headerStyle.SelectionBackColor = SystemColors.Highlight;
       headerStyle.SelectionForeColor = SystemColors.HighlightText;
       headerStyle.WrapMode = DataGridViewTriState.True;
       this.recordGrid.ColumnHeadersDefaultCellStyle = headerStyle;
       this.recordGrid.ColumnHeadersHeight = 24;
       this.recordGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
       cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
       cellStyle.BackColor = SystemColors.Window;
       cellStyle.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
       cellStyle.ForeColor = SystemColors.ControlText;
       cellStyle.SelectionBackColor = Color.LightSkyBlue;
       cellStyle.SelectionForeColor = Color.Black;
       cellStyle.WrapMode = DataGridViewTriState.False;
       this.recordGrid.DefaultCellStyle = cellStyle;
       this.recordGrid.EditMode = DataGridViewEditMode.EditOnEnter;
       this.recordGrid.EnableHeadersVisualStyles = false;
       this.recordGrid.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
       this.recordGrid.Location = new Point(0, 53);
       this.recordGrid.Name = ResourceStringDecoder.GetString(1853115308);
       this.recordGrid.ReadOnly = true;
       this.recordGrid.RowHeadersVisible = false;
       this.recordGrid.RowHeadersWidth = 25;
       this.recordGrid.RowTemplate.Height = 24;
       this.recordGrid.Size = new Size(793, 430);
       this.recordGrid.TabIndex = 0;
       // closeButton
       this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
       this.closeButton.DialogResult = DialogResult.Cancel;
       this.closeButton.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
       this.closeButton.ImageAlign = ContentAlignment.MiddleLeft;
       this.closeButton.ImageIndex = 0;
       this.closeButton.Location = new Point(593, 44);
       this.closeButton.Name = ResourceStringDecoder.GetString(1853115279);
       this.closeButton.Size = new Size(120, 30);
       this.closeButton.TabIndex = 9;
       this.closeButton.Text = ResourceStringDecoder.GetString(1853113868);
       // toolTip
       this.toolTip.AutomaticDelay = 6000;
       this.toolTip.AutoPopDelay = 60000;
       this.toolTip.InitialDelay = 10;
       this.toolTip.IsBalloon = true;
       this.toolTip.ReshowDelay = 10;
       // RecordFilterForm
       this.AutoScaleBaseSize = new Size(7, 19);
       this.ClientSize = new Size(792, 566);
       this.Controls.Add(this.recordGrid);
       this.Controls.Add(this.headerPanel);
       this.Controls.Add(this.footerPanel);
       this.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
       this.Name = ResourceStringDecoder.GetString(1853117089);
       this.StartPosition = FormStartPosition.CenterScreen;
       this.Text = ResourceStringDecoder.GetString(1853117199);
       this.Load += new EventHandler(this.RecordFilterFormLoad);
       this.headerPanel.ResumeLayout(false);
       this.footerPanel.ResumeLayout(false);
       this.secondPredicatePanel.ResumeLayout(false);
       this.secondPredicatePanel.PerformLayout();
       this.firstPredicatePanel.ResumeLayout(false);
       this.firstPredicatePanel.PerformLayout();
       ((ISupportInitialize)this.recordGrid).EndInit();
       this.ResumeLayout(false);
    }

    #region Methods
      // Show the form in mode 0.
      public static DialogResult ShowBrowse(MainForm mainForm) {
         // mainForm must be set before ShowDialog, because the Load handler reads it; the using
         // block disposes the form once the dialog returns.
         var dlg = new RecordFilterForm();
         dlg.SetMode(0);
         dlg.mainForm = mainForm;
         using (dlg) {
            return dlg.ShowDialog();
         }
      }
      // Show the form in mode 1.
      public static DialogResult ShowSelect(MainForm mainForm) {
         var dlg = new RecordFilterForm();
         dlg.mainForm = mainForm;
         // SetMode only touches layout and labels, so it can come before or after mainForm is set.
         dlg.SetMode(1); 
         using (dlg) {
            return dlg.ShowDialog();
         }
      }
      
      // Set properties for this form.
      private void RecordFilterFormLoad(object sender, EventArgs e) {
         // Bind the data
         this.helpProvider.HelpNamespace = this.mainForm.HelpLocation;
         // view must be assigned here, because every ApplyFilter call sets its RowFilter.
         this.view = this.mainForm.RecordView;
         this.table = this.mainForm.RecordTable;
         this.recordGrid.DataSource = view;
         
            this.recordGrid.SetColumnSpecs(new string[] { "col:60", "ID:60", "Název pojmu:100", "Datum ukládání:100", "Wikipedie:450", "Obsah Wikipedie:300" });
         
         // Add the column names
         firstColumnBox.Items.Clear();
         secondColumnBox.Items.Clear();
         // The boxes hold DataColumn objects, so a box index equals the table's column index, and
         // the box Text shows the column name that ComposePredicate uses.
         for (int i = 0; i < table.Columns.Count; i++) {
            firstColumnBox.Items.Add(table.Columns[i]);
            secondColumnBox.Items.Add(table.Columns[i]);
         }
         // With both predicates reset, ApplyFilter sets an empty RowFilter and the grid shows all
         // rows.
         this.ResetFirstPredicate();
         this.ResetSecondPredicate();
         this.ApplyFilter();
      }
      
      // Reset the panel for defining 1st predicate.
      private void ResetFirstPredicate() {
         // Setting SelectedIndex to -1 raises SelectedIndexChanged, which FirstColumnChanged
         // ignores at -1.
         firstColumnBox.SelectedIndex = -1;
         firstOperatorBox.SelectedIndex = -1;
         firstValueBox.Text = string.Empty;
         this.firstFilter = string.Empty;
         clearFirstButton.Enabled = false;
      }

      // Reset the panel for defining 2nd predicate.
      private void ResetSecondPredicate() {
         secondColumnBox.SelectedIndex = -1;
         secondOperatorBox.SelectedIndex = -1;
         secondValueBox.Text = string.Empty;
         this.secondFilter = string.Empty;
         clearSecondButton.Enabled = false;
      }

      // Combo box for 1st column has new value.
      private void FirstColumnChanged(object sender, EventArgs e) {
         // Skips the -1 selection that the reset methods set.
         if (firstColumnBox.SelectedIndex == -1) {
            return;
         }
         // Set operator selection and focus on it.
         Type type   = table.Columns[firstColumnBox.SelectedIndex].DataType;
         // String columns get all nine operators and other types get six. Clearing first keeps a
         // list from an earlier column from being added to.
         firstOperatorBox.Items.Clear();
         if (type == typeof(string)) {
            firstOperatorBox.Items.AddRange(stringOperators);
         } else {
            firstOperatorBox.Items.AddRange(numberOperators);
         };
         // This also raises FirstOperatorChanged, which leaves focus here because index 0 is not
         // above 0.
         firstOperatorBox.SelectedIndex = 0;
         firstOperatorBox.Focus();
      }
      // Combo box for operator has new value.
      private void FirstOperatorChanged(object sender, EventArgs e) {
         // Picking any operator but the first moves the user straight on to the value box.
         if (firstOperatorBox.SelectedIndex > 0) {
            firstValueBox.Focus();
         }
      }
      // The predicate panel has lost focus.
      private void FirstPredicateLeave(object sender, EventArgs e) {
         // Leave fires when focus moves out of the whole panel, so the predicate is rebuilt from
         // whatever the three controls hold at that moment.
         this.firstFilter = this.ComposePredicate(firstColumnBox.Text, firstOperatorBox.SelectedIndex, firstValueBox.Text);
         this.clearFirstButton.Enabled = (this.firstFilter != string.Empty);
         try {
            this.ApplyFilter();
         } catch (EvaluateException ex) {
            // A value that the column cannot take, such as letters for a number column, drops
            // this predicate again, so the view and the panels agree.
            MessageBox.Show(ex.Message);
            this.ResetFirstPredicate();
            this.ApplyFilter();
         }
      }
      // Call to action -> reset contents of panel for 1st predicate.
      private void ClearFirstClick(object sender, EventArgs e) {
         this.ResetFirstPredicate();
         this.ApplyFilter();
      }

      // Combo box for 2nd column has new value.
      private void SecondColumnChanged(object sender, EventArgs e) {
         if (secondColumnBox.SelectedIndex == -1) {
            return;
         }
         // Set operator selection and focus on it.
         secondColumnName = secondColumnBox.Text;
         Type type   = table.Columns[secondColumnBox.SelectedIndex].DataType;
         secondOperatorBox.Items.Clear();
         if (type == typeof(string)) {
            secondOperatorBox.Items.AddRange(stringOperators);
         } else {
            secondOperatorBox.Items.AddRange(numberOperators);
         };
         secondOperatorBox.SelectedIndex = 0;
         secondOperatorBox.Focus();
      }
      // Combo box for operator has new value.
      private void SecondOperatorChanged(object sender, EventArgs e) {
         if (secondOperatorBox.SelectedIndex > 0) {
            secondValueBox.Focus();
         }
      }
      // The predicate panel has lost focus.
      private void SecondPredicateLeave(object sender, EventArgs e) {
         // Same steps as the first panel, for the second predicate.
         this.secondFilter = this.ComposePredicate(secondColumnBox.Text, secondOperatorBox.SelectedIndex, secondValueBox.Text);
         this.clearSecondButton.Enabled = (this.secondFilter != string.Empty);
         try {
            this.ApplyFilter();
         } catch (EvaluateException ex) {
            // As in the first panel, a value that the column cannot take drops this predicate.
            MessageBox.Show(ex.Message);
            this.ResetSecondPredicate();
            this.ApplyFilter();
         }
      }
      // Call to action -> reset contents of panel for 2nd predicate.
      private void ClearSecondClick(object sender, EventArgs e) {
         this.ResetSecondPredicate();
         this.ApplyFilter();
      }
      // Compose filter expression with three arguments.
      private string ComposePredicate(string column, int operatorIndex, string value) {
         string s = string.Empty;
         // With no column or no operator the predicate stays empty and drops out of the filter.
         if (column == string.Empty || operatorIndex < 0) {
            return s;
         }
         // Doubling single quotes keeps the value inside the quoted literal, so O'Neil becomes
         // 'O''Neil'. With column ID, operator 3 and value 5, the result is ID > '5'.
         value = (value ?? string.Empty).Replace("'", "''");
         switch (operatorIndex) {
            case 0: s = column + " = '" + value + "'";                       break;
            case 1: s = column + " < '" + value + "'";                       break;
            case 2: s = column + " <= '" + value + "'";                      break;
            case 3: s = column + " > '" + value + "'";                       break;
            case 4: s = column + " >= '" + value + "'";                      break;
            case 5: s = column + " LIKE '" + value + "'";                    break;
            case 6: s = column + ResourceStringDecoder.GetString(1853116694) + value + ResourceStringDecoder.GetString(1853114821); break;
            case 7: s = column + ResourceStringDecoder.GetString(1853116708) + value + ResourceStringDecoder.GetString(1853114821); break;
            case 8: s = column + ResourceStringDecoder.GetString(1853116708) + value + "'"; break;
         }
         return s;
      }
      // Compose complete filter expression.
      private void ApplyFilter() {
         // Both empty gives an empty filter, and only the second set gives the second alone. Both
         // set give, for example, ID > '5'  and  ID < '9'.
         string s = this.firstFilter;
         if (this.secondFilter != string.Empty) {
            if (this.firstFilter == string.Empty) {
               s = this.secondFilter;
            } else {
               s += "  and  " + this.secondFilter;
            }
         }
         // Setting RowFilter evaluates the expression and can throw EvaluateException. The Leave
         // handlers catch it, and the other callers pass predicates that were just reset to empty.
         this.view.RowFilter = s;
         // Moves the current cell to the first column of the last visible row. It is skipped when
         // nothing matches, since the index Count-1 would then be -1.
         if (this.view.Count > 0) {
            this.recordGrid.CurrentCell = this.recordGrid[0, this.view.Count-1];
         }
         // "N0" prints the count with no decimals and culture-dependent group separators, so 1234
         // becomes 1,234 under a comma culture.
         this.countLabel.Text = this.view.Count.ToString("N0") + " KT";
      }
      
      // Get or set the mode of the form.
      public int GetMode() {
         return this.mode;
      }
      public void SetMode(int mode) {
         this.mode = mode;
         // In both layouts the footer ends at 566, the client height. Mode 1 raises it by 25
         // pixels and shortens the grid to match, making room for the delete button.
         if (this.mode == 0) {
            this.titleLabel.Text = "Globální úklid knihovny";
            this.recordGrid.Height = 430;
            this.footerPanel.Top = 482;
            this.footerPanel.Height = 84;
            this.deleteButton.Visible = false;
         } else {
            this.titleLabel.Text = "Doplnění knihovny o další slovo a zápis koréna (předpony) hesla";
            this.recordGrid.Height = 405;
            this.footerPanel.Top = 457;
            this.footerPanel.Height = 109;
            this.deleteButton.Visible = true;
         }
         // The window title is built from the title just chosen, so it follows the mode.
         this.Text = "Údržba knihovny - úklid - " + this.titleLabel.Text;
      }

      // Delete all records that match the filter and save the file.
      private void DeleteClick(object sender, EventArgs e) {
        // Nothing is deleted or written unless the user answers Yes.
        if (WarningForm.Confirm("Zcela odstranit všechny záznamy, které odpovídají zadané podmínce? Operace je nevratná.") == DialogResult.Yes) {
            // quick delete...
            foreach (DataRowView rowView in this.view) {
                rowView.Delete();
            }
            // save the changes made to file
            this.mainForm.Records.WriteXml(this.mainForm.FilePath);
            this.closeButton.Focus();
        }
      }
    #endregion
}
