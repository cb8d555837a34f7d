/*
 * Shows an AutoScrollTextBox filling with lines and asks ShellIcon for an icon, prints the icon's
 * size (the stand-in in stubs/Win32Shell gives a blank 32x32 one), then closes.
 */
using System;
using System.Windows.Forms;
using Seltano.ToolLib.Controls;
using Seltano.ToolLib.Platform;

static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = "SeltanoToolLib example", Width = 400, Height = 300 };
        var box = new AutoScrollTextBox { Dock = DockStyle.Fill, ReadOnly = true };
        form.Controls.Add(box);
        int line = 0;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            if (++line > 40) { timer.Stop(); form.Close(); return; }
            box.AppendText("Line " + line + Environment.NewLine);
        };
        form.Shown += (s, e) =>
        {
            var icon = ShellIcon.GetIcon(3, true);
            string found = "Shell icon 3: " + (icon == null ? "not found" : icon.Width + "x" + icon.Height);
            Console.WriteLine(found);
            box.AppendText(found + Environment.NewLine);
            timer.Start();
        };
        Application.Run(form);
        Console.WriteLine(box.Lines.Length - 1 + " lines shown");
    }
}
