/*
 * Main window that keeps the loaded logs in an observable collection, shown through a
 * custom-sorted view, and one shared ProfileData exposed for binding. Logs arrive through the Open
 * command, or by dropping files or folders; folders are searched recursively for .log and .txt
 * files. Opening a path that is already loaded re-reads that log in place instead of adding it
 * again. After a completed open, close or drop, the combined data is rebuilt from every loaded
 * log, so merged entries, calls and function statistics follow the current list. Parse and IO
 * failures are reported in a message box for each file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;

namespace PapyrusProfileAnalyzer {
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window {
		private ObservableCollection<ProfileLog> profileLogsA = new ObservableCollection<ProfileLog>();
		private ListCollectionView logsView;
		private ProfileData collectedData = new ProfileData();

		public MainWindow () {
			InitializeComponent();

			DataContext = this; // Set this so the details views can bind to anything in here directly

			CommandBindings.Add( new CommandBinding( ApplicationCommands.Open, FileOpenExecuted ) );
			CommandBindings.Add( new CommandBinding( ApplicationCommands.Close, FileCloseExecuted, FileCloseCanExecute ) );
			CommandBindings.Add( new CommandBinding( MainWindowCommands.Exit, FileExitExecuted ) );

			// The default view is shared by controls bound directly to the collection, so this
			// sort applies wherever the logs list is shown.
			logsView = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView( profileLogsA );
			logsView.CustomSort = new LogNameComparer();
		}

		public ObservableCollection<ProfileLog> ProfileLogs => profileLogsA;
		public System.ComponentModel.ICollectionView ProfileLogsView => logsView;
		public ProfileData CollectedData => collectedData;

		//
		// File support
		//

		private bool IsFileFormatWeAccept( string asFilename ) {
			string lExt = System.IO.Path.GetExtension( asFilename ).ToLowerInvariant();
			return lExt == ".log" || lExt == ".txt";
		}
		/// <summary>
		/// Returns true as soon as any file in the folder tree has an accepted extension. A path
		/// that is not an existing folder is judged by its extension alone.
		/// </summary>
		private bool ContainsFilesWeAccept( string asFolderOrFileName ) {
			if( System.IO.Directory.Exists( asFolderOrFileName ) ) {
				foreach( string lFilename in System.IO.Directory.EnumerateFiles( asFolderOrFileName, "*", SearchOption.AllDirectories ) ) {
					if( this.ContainsFilesWeAccept( lFilename ) ) {
						return true;
					}
				}
			} else {
				return this.IsFileFormatWeAccept( asFolderOrFileName );
			}
			return false; // Nothing in folder matches but wasn't caught
		}
		private void OpenLogFile( string asFilename ) {
			try {
				// Looks for a loaded log whose FullPath equals the given string exactly. The add
				// branch keeps at most one log per such path.
				ProfileLog lAlreadyLoaded = this.profileLogsA.SingleOrDefault( item => item.FullPath == asFilename );
				if( lAlreadyLoaded != null ) {
					lAlreadyLoaded.Read();
				} else {
					ProfileLog lNewLog = new ProfileLog( asFilename );
					lNewLog.Read();
					this.profileLogsA.Add( lNewLog );
				}
			} catch( LogParseException lExcept ) {
				_ = System.Windows.MessageBox.Show( this, string.Format( "Failed to parse log file:\n{0}", lExcept.GetFormattedMessage() ), "Log File Error", MessageBoxButton.OK, MessageBoxImage.Error );
			} catch( System.IO.IOException lExcept ) {
				_ = System.Windows.MessageBox.Show( this, string.Format( "Failed to read log file:\n{0}", lExcept.Message ), "Log File Error", MessageBoxButton.OK, MessageBoxImage.Error );
			}
		}
		private void OpenFileOrFolder( string asFileOrFolder ) {
			if( System.IO.Directory.Exists( asFileOrFolder ) ) {
				// Recurses over every file in the folder tree; files with other extensions are
				// skipped silently.
				foreach( string lFilename in System.IO.Directory.EnumerateFiles( asFileOrFolder, "*", SearchOption.AllDirectories ) ) {
					this.OpenFileOrFolder( lFilename );
				}
			} else if( this.IsFileFormatWeAccept( asFileOrFolder ) ) {
				this.OpenLogFile( asFileOrFolder );
			}
		}


		private void FileOpenExecuted( object aSender, ExecutedRoutedEventArgs aArgs ) {
			OpenFileDialog OpenLogFileDialog = new OpenFileDialog();
			OpenLogFileDialog.Title = "Open Papyrus Profile Log File";
			OpenLogFileDialog.Filter = "Papyrus Profile Log|*.log|Text File|*.txt|All Files|*.*";
			bool? lResult = OpenLogFileDialog.ShowDialog( this );
			if( lResult.HasValue && lResult.Value ) {
				// Only the single file chosen in the dialog is opened.
				OpenLogFile( OpenLogFileDialog.FileName );

				// Fill combined list
				collectedData.RebuildEntriesList( profileLogsA );
			}
		}
		private void FileCloseCanExecute( object aSender, CanExecuteRoutedEventArgs aArgs ) {
			// Close is enabled only while at least one log is selected in the list.
			aArgs.CanExecute = this.FileListBox.SelectedItems.Count > 0;
		}
		private void FileCloseExecuted( object aSender, ExecutedRoutedEventArgs aArgs ) {
			if( this.FileListBox.SelectedItems.Count > 0 ) {
				List<ProfileLog> lToRemove = new List<ProfileLog>( this.FileListBox.SelectedItems.Cast<ProfileLog>() );

				// Can't modify a collection that's being enumerated, so copy the items to a new list
				foreach( ProfileLog lCurLog in lToRemove ) {
					this.profileLogsA.Remove( lCurLog );
				}

				// Fill combined list
				collectedData.RebuildEntriesList( profileLogsA );
			}
		}

		private void FileExitExecuted( object aSender, ExecutedRoutedEventArgs aArgs ) {
			this.Close();
		}

		//
		// Drag support
		//

		private void Window_DragEnter( object aSender, DragEventArgs aArgs ) {
			// A copy cursor is shown if any dropped path is or contains an accepted file;
			// otherwise no drop effect is shown.
			bool lAccept = false;
			if( aArgs.Data.GetDataPresent( DataFormats.FileDrop ) ) {
				string[] lFilenames = (string[])aArgs.Data.GetData( DataFormats.FileDrop );
				foreach( string lFilename in lFilenames ) {
					if( ContainsFilesWeAccept( lFilename ) ) {
						lAccept = true; // Found at least one file we'll open
						break; // No need to continue loop
					}
				}
			}
			if( lAccept ) {
				aArgs.Effects = DragDropEffects.Copy;
			} else {
				aArgs.Effects = DragDropEffects.None;
			}
			// Marking the event handled stops the default drag processing from overriding the
			// chosen effect.
			aArgs.Handled = true;
		}
		private void Window_Drop( object aSender, DragEventArgs aArgs ) {
			if( aArgs.Data.GetDataPresent( DataFormats.FileDrop ) ) {
				string[] lFilenames = (string[])aArgs.Data.GetData( DataFormats.FileDrop );
				foreach( string lFilename in lFilenames ) {
					// Each dropped path may be a file or a folder. The combined rebuild runs once,
					// after all of them are loaded.
					OpenFileOrFolder( lFilename );
				}

				// Fill combined list
				collectedData.RebuildEntriesList( profileLogsA );
			}
		}
	}
}
