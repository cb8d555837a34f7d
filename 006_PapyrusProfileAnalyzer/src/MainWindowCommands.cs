/*
 * Creates two shared routed UI commands once, in the static constructor, and exposes them through
 * static read-only properties for exiting and for jumping to a profile entry's paired entry.
 */
using System.Windows.Input;

namespace PapyrusProfileAnalyzer
{
	/// <summary>
	/// Custom commands for the main window of this application.
	/// </summary>
	internal class MainWindowCommands
	{
		/// <summary>
		/// Exit the application.
		/// </summary>
		public static RoutedUICommand Exit
		{
			get { return exitCommand; }
		}

		/// <summary>
		/// Goto the entry pair of the currently selected pair.
		/// </summary>
		public static RoutedUICommand GotoEntryPair
		{
			get { return gotoEntryPairCommand; }
		}

		private static readonly RoutedUICommand exitCommand;
		private static readonly RoutedUICommand gotoEntryPairCommand;
		
		static MainWindowCommands()
		{
			// The first argument is the display text, the second the command name, and the third
			// the owner type that registers it.
			exitCommand			= new RoutedUICommand( "Exit the program", "Exit", typeof( MainWindowCommands ) );
			gotoEntryPairCommand = new RoutedUICommand( "Jump to the opposite pair of this profile entry", "Jump To Pair", typeof( MainWindowCommands ) );
		}
	}
	
}
