/*
 * TextBox for a single number. KeyPress only classifies each typed character against an allowed
 * set, and KeyUp then removes a rejected character after it has already been inserted. On leaving,
 * the text is parsed, reformatted with the format string, and parsed again into the stored value,
 * so text that fails to parse becomes 0. SetValue works the other way, formatting a value into the
 * text, and changing the format with SetFormat does not redraw the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class NumericTextBox : TextBox
{
	private bool keyAccepted;

	private double numericValue;

	private string format = ResourceStringDecoder.GetString(1853114239);

	public NumericTextBox()
	{
		this.TextAlign = HorizontalAlignment.Right;
		this.Text = ResourceStringDecoder.GetString(1853114244);
		// Caps typed input at 13 characters; text assigned in code is not limited by MaxLength.
		this.MaxLength = 13;
		this.Size = new Size(130, 26);
		this.KeyPress += new KeyPressEventHandler(this.HandleKeyPress);
		this.KeyUp += new KeyEventHandler(this.HandleKeyUp);
		this.Leave += new EventHandler(this.HandleLeave);
	}

	public double GetValue()
	{
		return this.numericValue;
	}

	public void SetValue(double value)
	{
		this.numericValue = value;
		this.Text = this.numericValue.ToString(this.GetFormat());
	}

	public string GetFormat()
	{
		return this.format;
	}

	public void SetFormat(string value)
	{
		this.format = value;
	}

	private void HandleKeyPress(object sender, KeyPressEventArgs e)
	{
		// Each key starts out accepted and is marked rejected only when it is missing from the
		// allowed set.
		this.keyAccepted = true;
		string text = this.Text;
		string key = e.KeyChar.ToString();
		string allowed = ResourceStringDecoder.GetString(1853114271);
		// This one key is always accepted when the caret is at position 0.
		if (this.SelectionStart == 0 && key == ResourceStringDecoder.GetString(1853114281))
		{
			return;
		}
		// Once the text contains this string, the allowed set switches to a second one for every
		// later key.
		if (text.IndexOf(ResourceStringDecoder.GetString(1853114112)) > -1)
		{
			allowed = ResourceStringDecoder.GetString(1853114273);
		}
		if (allowed.IndexOf(key) == -1)
		{
			this.keyAccepted = false;
		}
	}

	private void HandleKeyUp(object sender, KeyEventArgs e)
	{
		// Two exact texts are replaced with set values, and the caret is placed at index 2 or 3
		// inside the new text.
		if (this.Text == ResourceStringDecoder.GetString(1853114112))
		{
			this.Text = ResourceStringDecoder.GetString(1853114290);
			this.SelectionStart = 2;
		}
		if (this.Text == ResourceStringDecoder.GetString(1853114315))
		{
			this.Text = ResourceStringDecoder.GetString(1853114332);
			this.SelectionStart = 3;
		}
		// KeyValue above 47 skips control keys such as Back, Tab and arrows, so only rejected
		// printable keys lose the character they typed, the one before the caret.
		if (!this.keyAccepted && e.KeyValue > 47 && this.SelectionStart > 0)
		{
			int index = this.SelectionStart - 1;
			this.Text = this.Text.Remove(index, 1);
			this.SelectionStart = index;
		}
	}

	private void HandleLeave(object sender, EventArgs e)
	{
		// Stays 0 when Parse throws, so unparsable text is shown as 0 in the current format.
		double number = 0d;
		try
		{
			number = double.Parse(this.Text);
		}
		catch
		{
		}
		this.Text = number.ToString(this.format);
		this.numericValue = double.Parse(this.Text);
	}
}
