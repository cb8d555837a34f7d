/*
 * Main window that keeps the list of open log files and turns user actions into opening, reloading
 * and closing them. The constructor binds the Open, Close and Exit commands. The open dialog and
 * drag-and-drop both go through OpenLogFile, which reloads a path that is already open or parses a
 * new one before adding it. LogFiles is the tab control's items source, so a file's index in the
 * list equals its tab index. The selection and close logic rely on that match.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace PapyrusStackDumpAnalyzer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
		/// <summary>
		/// Hold our open log files.
		/// </summary>
		private ObservableCollection<LogFile> logFiles = new ObservableCollection<LogFile>();

		/// <summary>
		/// "Normal" constructor.  Initialize our controls as well as setting up command bindings.
		/// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Set our window's DataContext to itself so we can bind elements to properties in this window directly
            this.DataContext = this;

			// bind command events - commands are defined around the "stock" commands in WPF
			this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, this.FileOpenExecuted));
			this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, this.FileCloseExecuted, this.FileCloseCanExecute));
			this.CommandBindings.Add(new CommandBinding(MainWindowCommands.Exit, this.FileExitExecuted));
		}

		/// <summary>
		/// Public access to our log files.  The ObservableCollection ensures the bound controls know about
		/// any changes we make.
		/// </summary>
		public ObservableCollection<LogFile> LogFiles
		{
			get
			{
				return this.logFiles;
			}
		}

		#region Helpers
		/// <summary>
		/// Validate that the extension of a file is something we accept (<c>.txt</c> or <c>.log</c>).
		/// </summary>
		/// <param name="asFilename">Name of the file to check.</param>
		/// <returns>
		/// <c>true</c> if we'll accept the file for loading, <c>false</c> otherwise
		/// </returns>
		private bool IsFileFormatWeAccept(string asFilename)
		{
			// Lower-casing first makes the check case-insensitive, so "A.LOG" passes; a name
			// without an extension gives an empty string and is rejected.
			string lsExtension = System.IO.Path.GetExtension(asFilename).ToLowerInvariant();
			return lsExtension == ".log" || lsExtension == ".txt";
		}

		/// <summary>
		/// Open a new file, parse out the dumps and place it into a new tab for navigation.
		/// </summary>
		/// <param name="asFilename"></param>
		private void OpenLogFile(string asFilename)
		{
			// make sure we haven't opened this file already
			try
			{
				// Paths are compared by exact string equality, so the same file reached through
				// differently cased paths opens twice. This method adds a path only when it is
				// absent, so at most one entry matches and SingleOrDefault finds a single result.
				LogFile loOpenedLog = this.LogFiles.SingleOrDefault(item => item.FullPath == asFilename);
				if (loOpenedLog != null)
				{
					// file was already open, just reload and select it
					loOpenedLog.Read();
					// Tabs follow LogFiles order, so the list index is the tab index.
					this.OpenFileTabs.SelectedIndex = this.LogFiles.IndexOf(loOpenedLog);
				}
				else
				{
					// open the log, parse it, place it in our collection (which binds to the UI)
					LogFile loLogFile = new LogFile(asFilename);
					// Parsing happens before Add, so a file that fails to parse never gets a tab.
					loLogFile.Read();
					this.LogFiles.Add(loLogFile);
					this.OpenFileTabs.SelectedIndex = this.LogFiles.Count - 1;
				}
			}
			catch (LogParseException eLogParseException)
			{
				// Parse and read errors are shown in a dialog instead of escaping the command. On
				// a failed reload, the existing tab stays open.
				MessageBox.Show(this, String.Format("Failed to parse log file:\n{0}", eLogParseException.GetFormattedMessage()), "Log File Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}
			catch (System.IO.IOException eIOException)
			{
				MessageBox.Show(this, String.Format("Failed to read log file:\n{0}", eIOException.Message), "Log File Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
		#endregion

		#region Command Events
		/// <summary>
		/// Opens a new log file via a fancy file open dialog.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void FileOpenExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
		{
			OpenFileDialog loFileOpenDlg = new OpenFileDialog();
			loFileOpenDlg.Title = "Open Papyrus Log File";
			loFileOpenDlg.Filter = "Papyrus Log|*.log|Text File|*.txt|All Files|*.*";
			// ShowDialog returns a nullable bool; only an explicit true means a file was chosen,
			// and cancelling gives false.
			bool? lbResult = loFileOpenDlg.ShowDialog(this);
			if (lbResult == true)
			{
				this.OpenLogFile(loFileOpenDlg.FileName);
			}
		}

		/// <summary>
		/// Determins if we have a log file to close.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void FileCloseCanExecute(object aSender, CanExecuteRoutedEventArgs aArgs)
		{
			aArgs.CanExecute = this.LogFiles.Count > 0;
		}

		/// <summary>
		/// Closes the current log file.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.  Optional <c>aArgs.Parameter</c> allows specifying a filename to close.
		/// </param>
		private void FileCloseExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
		{
			// The File menu item sends no parameter, so it closes the active tab. A path parameter
			// lets a caller close a specific file, and an unknown path is ignored.
			if (aArgs.Parameter != null)
			{
				// caller specified a particular file to close - make sure we have a matching open file and close it if we do
				string sfileToClose = (string)aArgs.Parameter;
				LogFile loFileToClose = this.LogFiles.FirstOrDefault(logFile => logFile.FullPath == sfileToClose);
				if (loFileToClose != null)
				{
					this.LogFiles.Remove(loFileToClose);
				}
			}
			else
			{
				// caller wants us to close the currently active tab
				int lnTabToClose = this.OpenFileTabs.SelectedIndex;
				// SelectedIndex is -1 when no tab is selected; the range check then removes
				// nothing.
				if (lnTabToClose >= 0 && lnTabToClose < this.LogFiles.Count)
				{
					this.LogFiles.RemoveAt(lnTabToClose);
				}
			}
		}

		/// <summary>
		/// Exits the application.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void FileExitExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
		{
			this.Close();
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Determine if the user is dragging a file we can accept.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void Window_DragEnter(object aSender, DragEventArgs aArgs)
		{
			bool lbCanDrop = false;

			// One rejected name refuses the whole drag. For example, dropping a .log together with
			// a .png shows the no-drop effect.
			if (aArgs.Data.GetDataPresent(DataFormats.FileDrop))
			{
				lbCanDrop = true;
				string[] lasFilenames = (string[])aArgs.Data.GetData(DataFormats.FileDrop);
				foreach (string lsFilename in lasFilenames)
				{
					if (!this.IsFileFormatWeAccept(lsFilename))
					{
						lbCanDrop = false;
						break;
					}
				}
			}

			if (lbCanDrop)
			{
				aArgs.Effects = DragDropEffects.Copy;
			}
			else
			{
				aArgs.Effects = DragDropEffects.None;
			}

			// Marked handled so that no later handler on the route changes the effect chosen here.
			aArgs.Handled = true;
		}

		/// <summary>
		/// Load up the files that were dropped.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void Window_Drop(object aSender, DragEventArgs aArgs)
		{
			if (aArgs.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] lasFilenames = (string[])aArgs.Data.GetData(DataFormats.FileDrop);
				foreach (string lsFilename in lasFilenames)
				{
					// Each name is filtered and opened in turn. OpenLogFile reports its own parse
					// and read failures, so one bad file does not stop the rest.
					if (this.IsFileFormatWeAccept(lsFilename))
					{
						this.OpenLogFile(lsFilename);
					}
				}
			}
		}
		#endregion
	}
}
