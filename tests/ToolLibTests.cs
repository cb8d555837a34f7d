/*
 * Tests for the AutoScrollTextBox control and for ShellIcon.GetIcon.
 */
using System;
using System.Windows.Forms;
using Seltano.ToolLib.Controls;
using Seltano.ToolLib.Platform;
using Xunit;

public class ToolLibTests
{
	[Fact]
	public void AutoScrollTextBoxKeepsTheLinesItIsFed()
	{
		using (var form = new Form())
		using (var box = new AutoScrollTextBox())
		{
			form.Controls.Add(box);
			form.Show();
			for (int i = 1; i <= 30; i++)
				box.AppendText("Line " + i + Environment.NewLine);

			Assert.Equal("Line 30", box.Lines[29]);
			// Each of the 30 appended lines ends with a newline, which leaves an empty 31st line.
			Assert.Equal(31, box.Lines.Length);
		}
	}

	[Fact]
	public void GetIconGivesTheSizeAskedForAndNullWhenNoIconIsFound()
	{
		using (var large = ShellIcon.GetIcon(3, true))
		using (var small = ShellIcon.GetIcon(3, false))
		{
			Assert.Equal(32, large.Width);
			Assert.Equal(16, small.Width);
		}
		// An index for which no icon is found gives null instead of throwing.
		Assert.Null(ShellIcon.GetIcon(-12345, true));
	}
}
