/*
 * Read-only DataGridView bound to a DataView that builds its own typed columns, either from spec
 * strings or from the table schema, and places running-total boxes in a separate panel.
 * BuildColumns splits each spec into header, alignment, field and width, and a fifth part marks a
 * column that has a running total. Every key first goes to the optional keyHandler, including keys
 * pressed in child editing controls; Enter then moves right and PageDown jumps to nextControl.
 * DataSource must already be a DataView when SetColumnSpecs is called, and the layout mode must be
 * set before the specs, because BuildColumns applies it at once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

public sealed class RecordGrid : DataGridView
{
	public RecordGrid()
	{
		this.ReadOnly = true;
		this.BackgroundColor = SystemColors.ControlLight;
		this.RowHeadersWidth = 25;
		this.RowHeadersVisible = false;
		this.EditMode = DataGridViewEditMode.EditOnEnter;
		// Columns come only from BuildColumns or AutoSizeColumns, never from the data source's
		// schema on its own.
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
		// These two styles are created once and shared by every date column and every number
		// column.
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

	/// <summary>
	/// Adds a handler without a lock: it combines with the value it read, swaps only if the field
	/// still holds that value, and retries with the newer value if another thread changed it in
	/// between.
	/// </summary>
	public void AddKeyHandler(KeyEventHandler handler)
	{
		KeyEventHandler current = this.keyHandler;
		KeyEventHandler previous;
		do
		{
			previous = current;
			KeyEventHandler value = (KeyEventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<KeyEventHandler>(ref this.keyHandler, value, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Same retry loop as AddKeyHandler; removing a handler that was never added leaves the list
	/// unchanged.
	/// </summary>
	public void RemoveKeyHandler(KeyEventHandler handler)
	{
		KeyEventHandler current = this.keyHandler;
		KeyEventHandler previous;
		do
		{
			previous = current;
			KeyEventHandler value = (KeyEventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<KeyEventHandler>(ref this.keyHandler, value, previous);
		}
		while (current != previous);
	}

	[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
	protected override bool ProcessDialogKey(Keys keyData)
	{
		// Masking off Shift, Ctrl and Alt lets Enter match with or without modifiers.
		Keys keys = keyData & Keys.KeyCode;
		if (keys == Keys.Return)
		{
			// Enter moves to the next cell on the right instead of the next row; the full keyData,
			// modifiers included, is passed on.
			return this.ProcessRightKey(keyData);
		}
		// PageDown leaves the grid only when nextControl is set; otherwise the base class handles
		// it as paging.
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
		bool handled = false;
		// The shared handler sees the key first; if it sets SuppressKeyPress, processing stops
		// here and the key counts as handled.
		if (this.keyHandler != null)
		{
			this.keyHandler(this, e);
			handled = e.SuppressKeyPress;
		}
		if (handled)
		{
			return true;
		}
		bool result;
		// F2 is reported as handled with no further action, so it never opens a cell for editing.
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

	/// <summary>
	/// Specs are stored and the columns rebuilt only when a DataSource is set; if there is none,
	/// the value is discarded and GetColumnSpecs still returns the earlier specs.
	/// </summary>
	public void SetColumnSpecs(string[] value)
	{
		if (this.DataSource != null)
		{
			this.columnSpecs = value;
			this.BuildColumns();
		}
	}

	/// <summary>
	/// A positive count sends the first key sequence that many times; zero or a negative count
	/// sends the second sequence Math.Abs(right) times, so 0 sends nothing. SendKeys.Send delivers
	/// to whichever window is active.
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

	private int BuildColumns()
	{
		// Layout is suspended while columns are cleared and rebuilt, so the grid lays itself out
		// once at the end.
		this.SuspendLayout();
		// Any data source other than a DataView fails this cast.
		DataView dataView = (DataView)this.DataSource;
		this.dataTable = dataView.Table;
		this.Columns.Clear();
		// totalWidth starts at 25, the RowHeadersWidth value, and SetColumn adds each column's
		// width to it.
		this.totalWidth = 25;
		for (int i = 0; i < this.columnSpecs.Length; i++)
		{
			// Each character of the separator string splits the spec. Parts 0 to 3 are header,
			// alignment, field and width; fewer than four parts throws on indexing, and a
			// non-numeric alignment or width makes Convert.ToInt16 throw.
			string[] parts = this.columnSpecs[i].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
			string headerName = parts[0];
			int alignment = Convert.ToInt16(parts[1]);
			string fieldName = parts[2].TrimStart();
			int width = Convert.ToInt16(parts[3]);
			this.SetColumn(headerName, alignment, fieldName, width);
		}
		// Mode 1 fits the grid and its parent to totalWidth, mode 2 scales the columns to the
		// grid's current width, and mode 3 does both in that order; any other value keeps the spec
		// widths.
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

	private void SetColumn(string headerText, int alignment, string fieldName, int width)
	{
		// Counted before the column kind is chosen, so every column kind adds to totalWidth.
		this.totalWidth += width;
		// fieldName has to name a column in the bound table, because the lookup gives null for an
		// unknown name.
		Type type = this.dataTable.Columns[fieldName].DataType;
		int maxLength = this.dataTable.Columns[fieldName].MaxLength;
		// A short column whose extended property holds a string array becomes a drop-down column
		// backed by a lookup table built from that array.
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
			DataTable lookup = new LookupTable();
			string[] items = (string[])this.dataTable.Columns[fieldName].ExtendedProperties[ResourceStringDecoder.GetString(1853113955)];
			// Adds one lookup row per item, pairing index i with items[i] in array order.
			for (int i = 0; i < items.Length; i++)
			{
				DataRow dataRow = lookup.NewRow();
				dataRow[ResourceStringDecoder.GetString(1853114438)] = i;
				dataRow[ResourceStringDecoder.GetString(1853113999)] = items[i];
				lookup.Rows.Add(dataRow);
			}
			dataGridViewComboBoxColumn.DataSource = lookup;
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
		DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
		if (maxLength > 0)
		{
			dataGridViewTextBoxColumn.MaxInputLength = maxLength;
		}
		// An alignment of 0 or below gives left, 1 gives centre, and any other positive value
		// gives right.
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
		// Date and double columns replace the whole cell style with a shared one, overriding the
		// alignment set above, and cap input at 10 or 15 characters.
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

	public void AutoSizeColumns()
	{
		// Builds columns from the table schema instead of from specs. columnSpecs and the layout
		// mode are not touched, so AddInputBoxes, ComputeRunningTotals and PositionInputBoxes
		// still work from whatever specs were set before.
		DataView dataView = (DataView)this.DataSource;
		this.dataTable = dataView.Table;
		this.Columns.Clear();
		this.totalWidth = 25;
		for (int i = 0; i < this.dataTable.Columns.Count; i++)
		{
			string caption = this.dataTable.Columns[i].Caption;
			string columnName = this.dataTable.Columns[i].ColumnName;
			if (caption == string.Empty)
			{
				caption = columnName;
			}
			Type type = this.dataTable.Columns[i].DataType;
			int maxLength = this.dataTable.Columns[i].MaxLength;
			// 9 pixels per character, or 11 when MaxLength is below 6, which includes -1 for an
			// unlimited column.
			int charWidth = 9;
			if (maxLength < 6)
			{
				charWidth = 11;
			}
			int alignment = 0;
			// The width is at least 40, then grows to fit the caption and then MaxLength. For
			// example, a 6-character caption with MaxLength 20 gives 6*9=54, then 20*9=180.
			int width = 40;
			if (caption.Length * charWidth > width)
			{
				width = caption.Length * charWidth;
			}
			if (width < maxLength * charWidth)
			{
				width = maxLength * charWidth;
			}
			// Dates get a fixed width of 90, centred, and doubles a fixed width of 100,
			// right-aligned, whatever was computed above.
			if (type == typeof(DateTime))
			{
				alignment = 1;
				width = 90;
			}
			if (type == typeof(double))
			{
				alignment = 2;
				width = 100;
			}
			// Short columns are centred and, when they have a lookup array, widened to fit the
			// longest item.
			if (type == typeof(short))
			{
				alignment = 1;
				string[] items = (string[])this.dataTable.Columns[i].ExtendedProperties[ResourceStringDecoder.GetString(1853113955)];
				if (items != null)
				{
					int longest = 0;
					foreach (string item in items)
					{
						if (item.Length > longest)
						{
							longest = item.Length;
						}
					}
					if (width < longest * charWidth)
					{
						width = longest * charWidth;
					}
				}
			}
			if (type == typeof(string))
			{
				if (maxLength < 6)
				{
					alignment = 1;
				}
			}
			this.SetColumn(caption, alignment, columnName, width);
		}
	}

	private void SetFormWidth()
	{
		// The width is capped at the screen width minus 8. For example, totalWidth 2000 on a 1920
		// screen gives a grid 1912 wide inside a parent 1920 wide.
		int width = this.totalWidth;
		int screenWidth = Screen.PrimaryScreen.Bounds.Width;
		if (width > screenWidth - 8)
		{
			width = screenWidth - 8;
		}
		// Parent must be set before this runs; it is made 8 pixels wider than the grid.
		this.Parent.Width = width + 8;
		this.Width = width;
	}

	private void FlexibleTable()
	{
		// The 20 pixels on each side are left out of the scaling. For example, Width 620 and
		// totalWidth 420 give 600/400=1.5, so a 100-wide column becomes 150.
		double scale = (double)(this.Width - 20) / (double)(this.totalWidth - 20);
		foreach (DataGridViewColumn dataGridViewColumn in this.Columns)
		{
			// Convert.ToInt16 rounds to the nearest whole number, with halves going to the even
			// value.
			dataGridViewColumn.Width = Convert.ToInt16(dataGridViewColumn.Width * scale);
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

	protected override void OnControlAdded(ControlEventArgs e)
	{
		// Hooks the new child and all of its descendants, so keys typed in editing controls reach
		// keyHandler.
		this.AttachKeyHandlers(e.Control);
		base.OnControlAdded(e);
	}

	protected override void OnControlRemoved(ControlEventArgs e)
	{
		this.DetachKeyHandlers(e.Control);
		base.OnControlRemoved(e);
	}

	/// <summary>
	/// Subscribes to the control's KeyDown and to its own child add and remove events, then
	/// recurses, so controls at any depth forward their keys.
	/// </summary>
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
		// A new delegate can remove the old one because delegates with the same target and method
		// compare equal.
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
			// Keys from child controls go to the same shared handler, with the grid as the sender
			// rather than the child.
			this.keyHandler(this, e);
		}
	}

	/// <summary>
	/// Places a NumericTextBox under each column whose spec has a fifth part, at that column's x
	/// offset, and binds it to the column's total field in the DataSource. Columns[i] must match
	/// specs[i], because the width is read from it.
	/// </summary>
	public int AddInputBoxes(Panel p)
	{
		int left = 0;
		bool first = true;
		for (int i = 0; i < this.columnSpecs.Length; i++)
		{
			int width = this.Columns[i].Width;
			string[] parts = this.columnSpecs[i].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
			if (parts.Length > 4)
			{
				string totalColumn = ResourceStringDecoder.GetString(1853113986) + parts[2].TrimStart();
				if (first)
				{
					first = false;
					Label label = new Label();
					// The single caption label sits 80 pixels left of the first total box, so a
					// total in the first column puts it at x -80.
					label.Location = new Point(left - 80, 1);
					label.Name = ResourceStringDecoder.GetString(1853114004);
					label.Size = new Size(80, 22);
					label.TabIndex = 0;
					label.Text = ResourceStringDecoder.GetString(1853114025);
					label.TextAlign = ContentAlignment.MiddleRight;
					p.Controls.Add(label);
				}
				NumericTextBox totalBox = new NumericTextBox();
				totalBox.Location = new Point(left, 1);
				totalBox.Name = totalColumn;
				totalBox.Size = new Size(width, 22);
				totalBox.TabIndex = 0;
				totalBox.Text = ResourceStringDecoder.GetString(1853114244);
				totalBox.TextAlign = HorizontalAlignment.Right;
				totalBox.SetValue(0.0);
				totalBox.TabStop = false;
				p.Controls.Add(totalBox);
				// Binds to the DataSource under the total-field name, so the bound data must have
				// that field.
				Binding binding = new Binding(ResourceStringDecoder.GetString(1853114040), this.DataSource, totalColumn);
				totalBox.DataBindings.Add(binding);
			}
			// Every column adds to left, whether it has a total or not, so the return value is the
			// summed width of all spec columns.
			left += width;
		}
		return left;
	}

	public void ComputeRunningTotals(DataView d)
	{
		// Walks the view in its current sort order. Each total holds the previous row's total plus
		// this row's value, so values 5, 3 and 2 give totals 5, 8 and 10.
		for (int row = 0; row < d.Count; row++)
		{
			for (int spec = 0; spec < this.columnSpecs.Length; spec++)
			{
				string[] parts = this.columnSpecs[spec].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
				if (parts.Length > 4)
				{
					string fieldName = parts[2].TrimStart();
					string totalColumn = ResourceStringDecoder.GetString(1853113986) + fieldName;
					double previous = 0.0;
					// The first row has no previous total, so it starts from 0.
					if (row > 0)
					{
						previous = Convert.ToDouble(d[row - 1][totalColumn]);
					}
					d[row][totalColumn] = previous + Convert.ToDouble(d[row][fieldName]);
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
		int left = 0;
		bool first = true;
		for (int i = 0; i < this.columnSpecs.Length; i++)
		{
			int width = this.Columns[i].Width;
			string[] parts = this.columnSpecs[i].Split(ResourceStringDecoder.GetString(1853114112).ToCharArray());
			foreach (Control control in p.Controls)
			{
				// ToUpper on both sides makes the match ignore case.
				if (control.Name.ToUpper() == (ResourceStringDecoder.GetString(1853113986) + parts[2].TrimStart()).ToUpper())
				{
					control.Left = left;
					control.Width = width;
					if (first)
					{
						first = false;
						Control caption = p.Controls[1];
						// The caption moves to stay 80 pixels left of the first box that matches.
						caption.Left = left - 80;
					}
				}
			}
			left += width;
		}
		return left;
	}

	private DataGridViewCellStyle dateCellStyle;

	private DataGridViewCellStyle numberCellStyle;

	/// <summary>
	/// Set only through SetColumnSpecs; shared by BuildColumns, AddInputBoxes, ComputeRunningTotals
	/// and PositionInputBoxes.
	/// </summary>
	private string[] columnSpecs;

	private DataTable dataTable;

	/// <summary>
	/// Sum of the column widths plus 25; SetFormWidth and FlexibleTable read it.
	/// </summary>
	public int totalWidth;

	private int layoutMode;

	/// <summary>
	/// Target for PageDown; when it is null, PageDown goes to the base grid.
	/// </summary>
	public Control nextControl;

	/// <summary>
	/// Changed only by the lock-free add and remove loops, and invoked for key presses in the grid
	/// and in its child controls.
	/// </summary>
	private KeyEventHandler keyHandler;
}
