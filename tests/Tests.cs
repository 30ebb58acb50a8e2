/*
 * Runs six checks against the program's own pieces: the warning dialog's answers and message,
 * column building for a DataTable, the mapping of label alignments to string formats, painting an
 * empty GradientLabel, and the image placeholder. Main calls each test in turn, and Check turns a
 * failed condition into an exception. The dialog test runs WarningForm.Confirm modally while a
 * Windows Forms timer finds the shown dialog and clicks one of its buttons.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

/// <summary>
/// The parts that run without the hidden strings, checked as the program joins them. Main runs
/// each test and prints how many passed and failed; the exit code is 1 when any failed.
/// </summary>
internal static class Tests
{
	/// <summary>
	/// The warning dialog is shown modally on this thread, and Windows Forms expects it to be a
	/// single-threaded apartment thread.
	/// </summary>
	[STAThread]
	private static int Main()
	{
		Action[] tests = { WarningAnswersYesOnOkAndNoOnCancel, AddColumnAddsOneColumnPerNameInOrder, AlignmentsMapToStringAlignments, StringFormatFollowsMnemonicAndRightToLeft, EmptyGradientLabelPaints, MissingImageGivesBlankPlaceholder };
		int passed = 0, failed = 0;
		foreach (Action test in tests)
		{
			// Each test has its own try, so an exception from the code under test counts as one
			// failure and the remaining tests still run.
			try
			{
				test();
				passed++;
				Console.WriteLine("PASS " + test.Method.Name);
			}
			catch (Exception e)
			{
				failed++;
				Console.WriteLine("FAIL " + test.Method.Name + ": " + e.Message);
			}
		}
		Console.WriteLine(passed + " passed, " + failed + " failed");
		return failed == 0 ? 0 : 1;
	}

	/// <summary>
	/// The message becomes the exception text that Main prints after FAIL and the test name.
	/// </summary>
	private static void Check(bool condition, string what)
	{
		if (!condition)
		{
			throw new Exception(what);
		}
	}

	/// <summary>
	/// Calls WarningForm.Confirm as the delete job does, and clicks the named button once the warning
	/// is shown; gives the answer and the text that the warning showed.
	/// </summary>
	private static DialogResult Answer(string message, string buttonName, out string shown)
	{
		string text = null;
		// A Windows Forms timer ticks on this thread through the message loop that the modal
		// Confirm call runs, so the handler can reach the dialog while Confirm is still blocking.
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			// Ticks before the dialog is visible find nothing and simply wait for the next 100 ms
			// tick.
			foreach (Form form in Application.OpenForms)
			{
				if (form is WarningForm && form.Visible)
				{
					// Stopping first keeps a later tick from clicking again.
					timer.Stop();
					// The label text is read before the click, because the click ends the dialog.
					text = form.Controls.Find("label1", true)[0].Text;
					((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
					break;
				}
			}
		};
		timer.Start();
		DialogResult result = WarningForm.Confirm(message);
		timer.Dispose();
		shown = text;
		return result;
	}

	private static void WarningAnswersYesOnOkAndNoOnCancel()
	{
		string shown;
		// The designer gives btnOk the result Yes and btnCancel the result No.
		Check(Answer("Smazat?", "btnOk", out shown) == DialogResult.Yes, "btnOk does not answer Yes");
		Check(shown == "Smazat?", "the warning showed '" + shown + "'");
		Check(Answer("Smazat?", "btnCancel", out shown) == DialogResult.No, "btnCancel does not answer No");
	}

	private static void AddColumnAddsOneColumnPerNameInOrder()
	{
		DataTable table = new DataTable();
		TableBuilder.AddColumn(table, new string[] { "ID", "Heslo", "Datum" });
		Check(table.Columns.Count == 3, table.Columns.Count + " columns");
		Check(table.Columns[0].ColumnName == "ID" && table.Columns[1].ColumnName == "Heslo" && table.Columns[2].ColumnName == "Datum", "columns out of order");
	}

	private static void AlignmentsMapToStringAlignments()
	{
		ContentAlignment[] aligns = { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight, ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight, ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight };
		StringAlignment[] order = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
		for (int i = 0; i < aligns.Length; i++)
		{
			// Index i reads the alignments as a three by three grid: i / 3 picks the vertical
			// position and i % 3 the horizontal one. For example, MiddleRight at i = 5 expects
			// Center and Far.
			Check(LabelTextRenderer.ToLineAlignment(aligns[i]) == order[i / 3], aligns[i] + " line alignment");
			Check(LabelTextRenderer.ToHorizontalAlignment(aligns[i]) == order[i % 3], aligns[i] + " horizontal alignment");
		}
	}

	private static void StringFormatFollowsMnemonicAndRightToLeft()
	{
		Label label = new Label();
		label.TextAlign = ContentAlignment.BottomRight;
		label.UseMnemonic = true;
		label.RightToLeft = RightToLeft.Yes;
		StringFormat format = LabelTextRenderer.CreateStringFormat(label);
		Check(format.LineAlignment == StringAlignment.Far && format.Alignment == StringAlignment.Far, "alignment not taken from TextAlign");
		Check(format.HotkeyPrefix == HotkeyPrefix.Show, "mnemonic not shown");
		Check((format.FormatFlags & StringFormatFlags.DirectionRightToLeft) != 0, "right-to-left not set");
		label.UseMnemonic = false;
		label.RightToLeft = RightToLeft.No;
		format = LabelTextRenderer.CreateStringFormat(label);
		Check(format.HotkeyPrefix != HotkeyPrefix.Show, "mnemonic shown for UseMnemonic false");
		Check((format.FormatFlags & StringFormatFlags.DirectionRightToLeft) == 0, "right-to-left set for RightToLeft.No");
	}

	private static void EmptyGradientLabelPaints()
	{
		GradientLabel label = new GradientLabel();
		label.Size = new Size(200, 24);
		using (Bitmap bitmap = new Bitmap(200, 24))
		{
			// DrawToBitmap forces a paint with no text set, so the test passes as long as nothing
			// throws.
			label.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 24));
		}
	}

	private static void MissingImageGivesBlankPlaceholder()
	{
		// This name is not embedded, and the test expects an 18 by 18 image even though both size
		// arguments are zero.
		Image image = ImageLoader.LoadImage("not-embedded.png", 0, 0);
		Check(image != null && image.Width == 18 && image.Height == 18, "no 18 x 18 placeholder");
	}
}
