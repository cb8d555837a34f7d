/*
 * Shows an AutoScrollTextBox filling with lines and asks ShellIcon for an icon, then closes.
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
            box.AppendText("Shell icon 3: " + (icon == null ? "not found" : icon.Width + "x" + icon.Height) + Environment.NewLine);
            timer.Start();
        };
        Application.Run(form);
        Console.WriteLine(box.Lines.Length - 1 + " lines shown");
    }
}
