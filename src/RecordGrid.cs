using System;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Read-only grid that builds its columns from "header;align;field;width[;x]" specs, where the
/// fifth part marks a column that gets a running total.
/// </summary>
public sealed class RecordGrid : DataGridView
{
	public RecordGrid()
	{
		this.ReadOnly = true;
		this.BackgroundColor = SystemColors.ControlLight;
		this.RowHeadersWidth = 25;
		this.RowHeadersVisible = false;
		this.EditMode = DataGridViewEditMode.EditOnEnter;
		this.AutoGenerateColumns = false;
		this.RowTemplate.Height = 24;
		this.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
		this.DefaultCellStyle.SelectionBackColor = Color.LightSkyBlue;
		this.DefaultCellStyle.SelectionForeColor = Color.Black;
		this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.ColumnHeadersHeight = 24;
		this.EnableHeadersVisualStyles = false;
		this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		this.ColumnHeadersDefaultCellStyle.BackColor = Color.Khaki;
		this.ColumnHeadersDefaultCellStyle.Font = new Font(ResourceStringDecoder.GetString(1853115902), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
		this.dateCellStyle = new DataGridViewCellStyle();
		this.dateCellStyle.Format = ResourceStringDecoder.GetString(1853113915);
		this.dateCellStyle.NullValue = ResourceStringDecoder.GetString(1853113907);
		this.dateCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		this.numberCellStyle = new DataGridViewCellStyle();
		this.numberCellStyle.Format = ResourceStringDecoder.GetString(1853113922);
		this.numberCellStyle.NullValue = string.Empty;
		this.numberCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		this.dataTable = new DataTable();
	}

	public void AddKeyHandler(KeyEventHandler keyCh)
	{
		// Lock-free add: the swap is retried until no other thread has changed the delegate in
		// between.
		KeyEventHandler keyEventHandler = this.keyHandler;
		KeyEventHandler keyEventHandler2;
		do
		{
			keyEventHandler2 = keyEventHandler;
			KeyEventHandler value = (KeyEventHandler)Delegate.Combine(keyEventHandler2, keyCh);
			keyEventHandler = Interlocked.CompareExchange<KeyEventHandler>(ref this.keyHandler, value, keyEventHandler2);
		}
		while (keyEventHandler != keyEventHandler2);
	}

	public void RemoveKeyHandler(KeyEventHandler keyCh)
	{
		// Lock-free remove using the same compare-and-swap retry as AddKeyHandler.
		KeyEventHandler keyEventHandler = this.keyHandler;
		KeyEventHandler keyEventHandler2;
		do
		{
			keyEventHandler2 = keyEventHandler;
			KeyEventHandler value = (KeyEventHandler)Delegate.Remove(keyEventHandler2, keyCh);
			keyEventHandler = Interlocked.CompareExchange<KeyEventHandler>(ref this.keyHandler, value, keyEventHandler2);
		}
		while (keyEventHandler != keyEventHandler2);
	}

	[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
	protected override bool ProcessDialogKey(Keys keyData)
	{
		Keys keys = keyData & Keys.KeyCode;
		// Enter moves right to the next cell instead of down a row.
		if (keys == Keys.Return)
		{
			return this.ProcessRightKey(keyData);
		}
		// Page Down leaves the grid for nextControl and clears the cell highlight.
		if (keys == Keys.Next && this.nextControl != null)
		{
			this.nextControl.Focus();
			if (this.CurrentCell != null)
			{
				this.CurrentCell.Selected = false;
			}
			return true;
		}
		return base.ProcessDialogKey(keyData);
	}

	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	protected override bool ProcessDataGridViewKey(KeyEventArgs e)
	{
		bool flag = false;
		if (this.keyHandler != null)
		{
			// Handlers can set SuppressKeyPress to take the key before any default grid handling
			// runs.
			this.keyHandler(this, e);
			flag = e.SuppressKeyPress;
		}
		if (flag)
		{
			return true;
		}
		bool result;
		// F2 is swallowed so it never starts cell editing.
		if (e.KeyCode == Keys.F2)
		{
			result = true;
		}
		else if (e.KeyCode == Keys.Return)
		{
			result = this.ProcessRightKey(e.KeyData);
		}
		else if (e.KeyCode == Keys.Next && this.nextControl != null)
		{
			// Selection is cleared both before and after the focus change, because the focus move
			// can select the cell again.
			if (this.CurrentCell != null)
			{
				this.CurrentCell.Selected = false;
			}
			this.nextControl.Focus();
			if (this.CurrentCell != null)
			{
				this.CurrentCell.Selected = false;
			}
			result = true;
		}
		else
		{
			result = base.ProcessDataGridViewKey(e);
		}
		return result;
	}

	public string[] GetColumnSpecs()
	{
		return this.columnSpecs;
	}

	public void SetColumnSpecs(string[] value)
	{
		// Specs given before DataSource is set are dropped entirely, so set DataSource first.
		if (this.DataSource != null)
		{
			this.columnSpecs = value;
			this.BuildColumns();
		}
	}

	/// <summary>
	/// A positive count sends one key that many times; a negative count sends the other key |right|
	/// times. Zero sends nothing.
	/// </summary>
	public void SendTabKeys(int right)
	{
		if (right > 0)
		{
			for (int i = 0; i < right; i++)
			{
				SendKeys.Send(ResourceStringDecoder.GetString(1853113946));
			}
			return;
		}
		right = Math.Abs(right);
		for (int j = 0; j < right; j++)
		{
			SendKeys.Send(ResourceStringDecoder.GetString(1853113966));
		}
	}

	/// <summary>
	/// Rebuilds all columns from columnSpecs. Returns the total width, which starts at 25 for the
	/// row-header area.
	/// </summary>
	private int BuildColumns()
	{
		this.SuspendLayout();
		DataView dataView = (DataView)this.DataSource;
		this.dataTable = dataView.Table;
		this.Columns.Clear();
		this.totalWidth = 25;
		string[] array = this.columnSpecs;
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
			string headerName = array2[0];
			// Each spec needs at least four parts; width and alignment must parse as Int16.
			int num = Convert.ToInt16(array2[1]);
			string text = array2[2].TrimStart(new char[0]);
			int width = Convert.ToInt16(array2[3]);
			this.SetColumn(headerName, num, text, width);
		}
		// Mode 1 fits the parent form to the columns, 2 stretches the columns to the grid, 3 does
		// both, and any other mode does neither.
		if (this.layoutMode == 1)
		{
			this.SetFormWidth();
		}
		if (this.layoutMode == 2)
		{
			this.FlexibleTable();
		}
		if (this.layoutMode == 3)
		{
			this.SetFormWidth();
			this.FlexibleTable();
		}
		this.ResumeLayout();
		return this.totalWidth;
	}

	/// <summary>
	/// Adds one column and adds its width to totalWidth. Alignment 0 is left, 1 is centre and any
	/// higher value is right.
	/// </summary>
	private void SetColumn(string headerText, int alignment, string fieldName, int width)
	{
		this.totalWidth += width;
		Type type = this.dataTable.Columns[fieldName].DataType;
		int maxLength = this.dataTable.Columns[fieldName].MaxLength;
		// A short column with a lookup array in its extended properties becomes a combo box, and
		// the index of each item is the value stored.
		if (type == typeof(short) && this.dataTable.Columns[fieldName].ExtendedProperties[ResourceStringDecoder.GetString(1853113955)] != null)
		{
			DataGridViewComboBoxColumn dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
			dataGridViewComboBoxColumn.DataPropertyName = fieldName;
			dataGridViewComboBoxColumn.HeaderText = headerText;
			dataGridViewComboBoxColumn.Width = width;
			dataGridViewComboBoxColumn.DropDownWidth = width;
			dataGridViewComboBoxColumn.MaxDropDownItems = 5;
			dataGridViewComboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			dataGridViewComboBoxColumn.FlatStyle = FlatStyle.Flat;
			DataTable dataTable = new LookupTable();
			string[] array = (string[])this.dataTable.Columns[fieldName].ExtendedProperties[ResourceStringDecoder.GetString(1853113955)];
			for (int i = 0; i < array.Length; i++)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow[ResourceStringDecoder.GetString(1853114438)] = i;
				dataRow[ResourceStringDecoder.GetString(1853113999)] = array[i];
				dataTable.Rows.Add(dataRow);
			}
			dataGridViewComboBoxColumn.DataSource = dataTable;
			dataGridViewComboBoxColumn.ValueMember = ResourceStringDecoder.GetString(1853114438);
			dataGridViewComboBoxColumn.DisplayMember = ResourceStringDecoder.GetString(1853113999);
			this.Columns.Add(dataGridViewComboBoxColumn);
			return;
		}
		if (type == typeof(bool))
		{
			DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
			dataGridViewCheckBoxColumn.Name = fieldName;
			dataGridViewCheckBoxColumn.HeaderText = headerText;
			dataGridViewCheckBoxColumn.DataPropertyName = fieldName;
			dataGridViewCheckBoxColumn.Width = width;
			this.Columns.Add(dataGridViewCheckBoxColumn);
			return;
		}
		// Text column for every other type. Date and double columns then replace the alignment set
		// here with their shared styles.
		DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
		if (maxLength > 0)
		{
			dataGridViewTextBoxColumn.MaxInputLength = maxLength;
		}
		if (alignment > 0)
		{
			if (alignment == 1)
			{
				dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			else
			{
				dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			}
		}
		else
		{
			dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		}
		dataGridViewTextBoxColumn.Name = fieldName;
		dataGridViewTextBoxColumn.HeaderText = headerText;
		dataGridViewTextBoxColumn.DataPropertyName = fieldName;
		dataGridViewTextBoxColumn.Width = width;
		if (type == typeof(DateTime))
		{
			dataGridViewTextBoxColumn.DefaultCellStyle = this.dateCellStyle;
			dataGridViewTextBoxColumn.MaxInputLength = 10;
		}
		if (type == typeof(double))
		{
			dataGridViewTextBoxColumn.DefaultCellStyle = this.numberCellStyle;
			dataGridViewTextBoxColumn.MaxInputLength = 15;
		}
		this.Columns.Add(dataGridViewTextBoxColumn);
	}

	/// <summary>
	/// Builds columns from the table schema instead of specs. Width uses 9 px per character, or 11
	/// when MaxLength &lt; 6, with a 40 px minimum.
	/// </summary>
	public void AutoSizeColumns()
	{
		DataView dataView = (DataView)this.DataSource;
		this.dataTable = dataView.Table;
		this.Columns.Clear();
		this.totalWidth = 25;
		int num = this.dataTable.Columns.Count - 1;
		for (int i = 0; i <= num; i++)
		{
			string text = this.dataTable.Columns[i].Caption;
			string columnName = this.dataTable.Columns[i].ColumnName;
			if (text == string.Empty)
			{
				text = columnName;
			}
			Type type = this.dataTable.Columns[i].DataType;
			int maxLength = this.dataTable.Columns[i].MaxLength;
			int num2 = 9;
			if (maxLength < 6)
			{
				num2 = 11;
			}
			int num3 = 0;
			int num4 = 40;
			// Example: an 8-character caption at 9 px gives 72, and MaxLength 20 raises that to
			// 180.
			if (text.Length * num2 > num4)
			{
				num4 = text.Length * num2;
			}
			if (num4 < maxLength * num2)
			{
				num4 = maxLength * num2;
			}
			// Dates are fixed at 90 px and doubles at 100 px, whatever the caption or length.
			if (type == typeof(DateTime))
			{
				num3 = 1;
				num4 = 90;
			}
			if (type == typeof(double))
			{
				num3 = 2;
				num4 = 100;
			}
			if (type == typeof(short))
			{
				num3 = 1;
				string[] array = (string[])this.dataTable.Columns[i].ExtendedProperties[ResourceStringDecoder.GetString(1853113955)];
				// A lookup column is widened to fit its longest item text.
				if (array != null)
				{
					int num5 = 0;
					string[] array2 = array;
					for (int j = 0; j < array2.Length; j++)
					{
						string text2 = array2[j];
						if (text2.Length > num5)
						{
							num5 = text2.Length;
						}
					}
					if (num4 < num5 * num2)
					{
						num4 = num5 * num2;
					}
				}
			}
			if (type == typeof(string))
			{
				if (maxLength < 6)
				{
					num3 = 1;
				}
			}
			this.SetColumn(text, num3, columnName, num4);
		}
	}

	/// <summary>
	/// Limits the width to the primary screen minus 8, the parent's border allowance.
	/// </summary>
	private void SetFormWidth()
	{
		int num = this.totalWidth;
		int width = Screen.PrimaryScreen.Bounds.Width;
		if (num > width - 8)
		{
			num = width - 8;
		}
		this.Parent.Width = num + 8;
		this.Width = num;
	}

	private void FlexibleTable()
	{
		// Example: a grid Width of 520 with totalWidth 1020 scales every column by 500/1000 = 0.5.
		// The 20 px margin stays out of the ratio.
		double num = (double)(this.Width - 20) / (double)(this.totalWidth - 20);
		foreach (DataGridViewColumn dataGridViewColumn in this.Columns)
		{
			// Scaled widths above Int16.MaxValue throw an OverflowException.
			dataGridViewColumn.Width = Convert.ToInt16(dataGridViewColumn.Width * num);
		}
	}

	public int GetLayoutMode()
	{
		return this.layoutMode;
	}

	public void SetLayoutMode(int value)
	{
		this.layoutMode = value;
	}

	/// <summary>
	/// Hooks each child control and its nested children, so keys typed in an editing control still
	/// reach keyHandler.
	/// </summary>
	protected override void OnControlAdded(ControlEventArgs e)
	{
		this.AttachKeyHandlers(e.Control);
		base.OnControlAdded(e);
	}

	protected override void OnControlRemoved(ControlEventArgs e)
	{
		this.DetachKeyHandlers(e.Control);
		base.OnControlRemoved(e);
	}

	private void AttachKeyHandlers(Control target)
	{
		target.KeyDown += new KeyEventHandler(this.HandleChildKeyDown);
		target.ControlAdded += new ControlEventHandler(this.HandleChildAdded);
		target.ControlRemoved += new ControlEventHandler(this.HandleChildRemoved);
		foreach (Control control in target.Controls)
		{
			this.AttachKeyHandlers(control);
		}
	}

	private void DetachKeyHandlers(Control target)
	{
		target.KeyDown -= new KeyEventHandler(this.HandleChildKeyDown);
		target.ControlAdded -= new ControlEventHandler(this.HandleChildAdded);
		target.ControlRemoved -= new ControlEventHandler(this.HandleChildRemoved);
		foreach (Control control in target.Controls)
		{
			this.DetachKeyHandlers(control);
		}
	}

	private void HandleChildAdded(object sender, ControlEventArgs e)
	{
		this.AttachKeyHandlers(e.Control);
	}

	private void HandleChildRemoved(object sender, ControlEventArgs e)
	{
		this.DetachKeyHandlers(e.Control);
	}

	private void HandleChildKeyDown(object sender, KeyEventArgs e)
	{
		if (this.keyHandler != null)
		{
			this.keyHandler(this, e);
		}
	}

	/// <summary>
	/// For each totalled spec, adds a NumericTextBox lined up under its column, bound to a column
	/// named by a prefix plus the field name. Returns the summed width.
	/// </summary>
	public int AddInputBoxes(Panel p)
	{
		int num = 0;
		bool flag = true;
		for (int i = 0; i < this.columnSpecs.Length; i++)
		{
			int width = this.Columns[i].Width;
			string[] array = this.columnSpecs[i].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
			if (array.Length > 4)
			{
				string text = ResourceStringDecoder.GetString(1853113986) + array[2].TrimStart(new char[0]);
				if (flag)
				{
					flag = false;
					Label label = new Label();
					// A single caption label sits 80 px to the left of the first total box.
					label.Location = new Point(num - 80, 1);
					label.Name = ResourceStringDecoder.GetString(1853114004);
					label.Size = new Size(80, 22);
					label.TabIndex = 0;
					label.Text = ResourceStringDecoder.GetString(1853114025);
					label.TextAlign = ContentAlignment.MiddleRight;
					p.Controls.Add(label);
				}
				NumericTextBox textBox2 = new NumericTextBox();
				textBox2.Location = new Point(num, 1);
				textBox2.Name = text;
				textBox2.Size = new Size(width, 22);
				textBox2.TabIndex = 0;
				textBox2.Text = ResourceStringDecoder.GetString(1853114244);
				textBox2.TextAlign = HorizontalAlignment.Right;
				textBox2.SetValue(0.0);
				textBox2.TabStop = false;
				p.Controls.Add(textBox2);
				Binding binding = new Binding(ResourceStringDecoder.GetString(1853114040), this.DataSource, text);
				textBox2.DataBindings.Add(binding);
			}
			num += width;
		}
		return num;
	}

	public void ComputeRunningTotals(DataView d)
	{
		// Row i total = row i-1 total + row i value, in the view's current sort order, so the data
		// must already hold a column for each total.
		for (int num = 0; num < d.Count; num++)
		{
			for (int num2 = 0; num2 < this.columnSpecs.Length; num2++)
			{
				string[] array = this.columnSpecs[num2].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
				if (array.Length > 4)
				{
					string text = array[2].TrimStart(new char[0]);
					string text2 = ResourceStringDecoder.GetString(1853113986) + text;
					double num3 = 0.0;
					if (num > 0)
					{
						num3 = Convert.ToDouble(d[num - 1][text2]);
					}
					d[num][text2] = num3 + Convert.ToDouble(d[num][text]);
				}
			}
		}
	}

	/// <summary>
	/// Realigns the total boxes after column widths change, matching controls by the uppercased
	/// name against the prefix plus the spec field name, as AddInputBoxes names them.
	/// </summary>
	public int PositionInputBoxes(Panel p)
	{
		int num = 0;
		bool flag = true;
		for (int i = 0; i < this.columnSpecs.Length; i++)
		{
			int width = this.Columns[i].Width;
			string[] array = this.columnSpecs[i].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
			foreach (Control control in p.Controls)
			{
				if (control.Name.ToUpper() == (ResourceStringDecoder.GetString(1853113986) + array[2].TrimStart(new char[0])).ToUpper())
				{
					control.Left = num;
					control.Width = width;
					if (flag)
					{
						flag = false;
						// Assumes the caption label sits at index 1 in the panel's controls.
						Control control2 = p.Controls[1];
						control2.Left = num - 80;
					}
				}
			}
			num += width;
		}
		return num;
	}

	private DataGridViewCellStyle dateCellStyle;

	private DataGridViewCellStyle numberCellStyle;

	private string[] columnSpecs;

	private DataTable dataTable;

	public int totalWidth;

	private int layoutMode;

	public Control nextControl;

	private KeyEventHandler keyHandler;
}
