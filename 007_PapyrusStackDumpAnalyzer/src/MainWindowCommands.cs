/*
 * The main window's commands in this part's namespace, taken from the profile analyzer's
 * MainWindowCommands, which this project compiles in beside it.
 */
using System.Windows.Input;

namespace PapyrusStackDumpAnalyzer
{
	internal class MainWindowCommands
	{
		public static RoutedUICommand Exit => PapyrusProfileAnalyzer.MainWindowCommands.Exit;
	}
}
