/*
 * Code-behind for the per-file view; its markup binds the dump picker and both tabs to the LogFile
 * data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace PapyrusStackDumpAnalyzer
{
    /// <summary>
    /// Interaction logic for LogFileControl.xaml
    /// </summary>
    public partial class LogFileControl : UserControl
	{
		public LogFileControl()
        {
            InitializeComponent();
        }

    }
}
