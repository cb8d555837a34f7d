/*
 * Hosts the main window of the archive tool, which routes menu commands, drag-and-drop and the
 * Delete key to one Archive instance whose Entries collection feeds a filtered list view. Every
 * add, remove, open, save and settings action goes through that shared Archive and sets or clears
 * a dirty flag, which drives the title bar, whether Save is enabled, and the prompts shown before
 * work is replaced or the window closes. A timer re-runs the list filter shortly after the filter
 * text or mode changes. Messages and errors reach the log through two methods that marshal onto
 * the UI thread, and errors are counted for the log header.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using Archive2Interop;

namespace Archive2
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Height of the log row saved when the expander collapses and put back when it expands
        /// again; it starts as Auto, so an expand that has no earlier collapse keeps the row
        /// auto-sized.
        /// </summary>
        GridLength rememberHeight = GridLength.Auto;

        /// <summary>
        /// True when the entries differ from what was last loaded or saved; it is only changed
        /// through SetDirty, so the title bar always reflects it.
        /// </summary>
        private bool bDirty;

        /// <summary>
        /// Passed to every save call; it starts true and is switched off by the NoStrings
        /// command-line argument or by the settings dialog.
        /// </summary>
        private bool bSaveStringTable = true;

        /// <summary>
        /// Full path of the archive on disk; an empty string means the current archive has never
        /// been saved or opened, which makes SaveArchive fall through to the Save As dialog.
        /// </summary>
        private string sArchiveName = "";
        /// <summary>
        /// Remembered only to seed the folder picker on the next Add Folder; Add Files updates it
        /// but never reads it.
        /// </summary>
        private string sLastAddedFolder = "";
        private string sLastExtractionFolder = "";

        /// <summary>
        /// Number of errors written to the log, exposed through ErrorCount so the expander header
        /// can show it.
        /// </summary>
        private int iErrors;

        /// <summary>
        /// View source over EditableArchive.Entries; the XAML list binds to its View, so filtering
        /// never touches the underlying collection.
        /// </summary>
        private CollectionViewSource FilteredArchive = new CollectionViewSource();
        private Archive EditableArchive;

        /// <summary>
        /// Delays filtering until typing pauses; background priority lets input and rendering run
        /// first.
        /// </summary>
        private DispatcherTimer FilterTimer = new DispatcherTimer(DispatcherPriority.Background);
        /// <summary>
        /// The filter box's original foreground and tooltip, captured once so that each filter pass
        /// can undo the red error look left by an invalid regex.
        /// </summary>
        private Brush OldFilterEditBrush;
        private object OldFilterEditToolTip;
        /// <summary>
        /// Regex compiled on the last timer tick; null when the pattern failed to compile, which
        /// makes FilterFiles accept every entry.
        /// </summary>
        private Regex FilterRegex;

        public MainWindow()
        {
            InitializeComponent();

            // The Archive reports through these two delegates, possibly from worker threads, which
            // is why both log methods marshal to the dispatcher.
            EditableArchive = new Archive(new Archive.LoggingDelegate(WriteMessageToLog), new Archive.LoggingDelegate(WriteErrorToLog));
            // Setting the window as its own data context lets the XAML bindings to
            // FilteredFileCollection.View and ErrorCount resolve against the properties below.
            DataContext = this;

            FilteredArchive.Source = EditableArchive.Entries;
            FilteredArchive.Filter += FilterFiles;

            // Each text or mode change only starts the 500 ms timer; the tick stops it again, so a
            // burst of keystrokes inside one interval ends in a single view refresh instead of one
            // per key.
            FilterTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            FilterTimer.Tick += FilterTimerTick;
            FilterEdit.TextChanged += (aSender, aArgs) =>
            {
                FilterTimer.Start();
            };
            RegexFilterRadio.Checked += (aSender, aArgs) =>
            {
                FilterTimer.Start();
            };
            NormalFilterRadio.Checked += (aSender, aArgs) =>
            {
                FilterTimer.Start();
            };
            // Saved after InitializeComponent so the values are the ones set by the XAML, not
            // defaults.
            OldFilterEditBrush = FilterEdit.Foreground;
            OldFilterEditToolTip = FilterEdit.ToolTip;

            // Commands without a CanExecute handler are always enabled; the others are re-queried
            // by WPF and gate their menu items and shortcuts.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.New, FileNewExecuted));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, FileOpenExecuted));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, FileSaveExecuted, FileSaveCanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveAs, FileSaveAsExecuted, FileSaveAsCanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, FileExitExecuted));

            CommandBindings.Add(new CommandBinding(ApplicationCommands.SelectAll, EditSelectAllExecuted, EditSelectAllCanExecute));

            CommandBindings.Add(new CommandBinding(ArchiveCommands.AddFiles, ArchiveAddFilesExecuted));
            CommandBindings.Add(new CommandBinding(ArchiveCommands.AddFolder, ArchiveAddFolderExecuted));
            CommandBindings.Add(new CommandBinding(ArchiveCommands.AddSourceFile, ArchiveAddSourceFileExecuted));
            CommandBindings.Add(new CommandBinding(ArchiveCommands.RemoveFiles, ArchiveRemoveFilesExecuted, ArchiveRemoveFilesCanExecute));
            CommandBindings.Add(new CommandBinding(ArchiveCommands.Extract, ArchiveExtractExecuted, ArchiveExtractCanExecute));
            CommandBindings.Add(new CommandBinding(ArchiveCommands.ExtractSelected, ArchiveExtractSelectedExecuted, ArchiveExtractSelectedCanExecute));
            CommandBindings.Add(new CommandBinding(ArchiveCommands.Settings, ArchiveSettingsExecuted));
        }

        public CollectionViewSource FilteredFileCollection
        {
            get { return FilteredArchive; }
        }

        public Archive Archive
        {
            get { return EditableArchive; }
        }

        /// <summary>
        /// Raised through NotifyPropertyChanged each time WriteErrorToLog increments the count;
        /// there is no reset, so it grows for the life of the window.
        /// </summary>
        public int ErrorCount
        {
            get { return iErrors; }
        }

        #region Command handlers

        private void FileNewExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            // Settings are asked for before NewArchive runs, so cancelling either the save prompt
            // or the settings dialog leaves the current archive and its file name untouched.
            if (SaveAndCheckIfShouldContinue())
            {
                // no files loaded or saved, allow to create a new archive
                if (ShowSettingsDialog())
                {
                    EditableArchive.NewArchive();
                    SetDirty(false);
                    SetFileName("");
                    WriteMessageToLog("New archive created");
                }
            }
        }

        private void FileOpenExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            if (SaveAndCheckIfShouldContinue())
            {
                // prompt for a filename and load it
                OpenFileDialog OpenDialog = new OpenFileDialog();
                OpenDialog.Title = "Open Archive";
                OpenDialog.Filter = "BA2 Archive|*.ba2|TDX Archive|*.tdx";
                if (OpenDialog.ShowDialog(this) == true)
                {
                    OpenArchive(OpenDialog.FileName);
                }
            }
        }

        private void FileSaveCanExecute(object aSender, CanExecuteRoutedEventArgs aArgs)
        {
            // Save is enabled only for a non-empty, modified archive, while Save As below needs
            // entries alone; after a successful save the dirty flag clears and only Save As stays
            // available.
            aArgs.CanExecute = (EditableArchive.Entries.Count > 0) && bDirty;
        }

        private void FileSaveExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            SaveArchive();
        }

        private void FileSaveAsCanExecute(object aSender, CanExecuteRoutedEventArgs aArgs)
        {
            aArgs.CanExecute = (EditableArchive.Entries.Count > 0);
        }

        private void FileSaveAsExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            SaveArchiveAs();
        }

        private void FileExitExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            Close();
        }

        private void EditSelectAllCanExecute(object aSender, CanExecuteRoutedEventArgs aArgs)
        {
            aArgs.CanExecute = FileList.Items.Count > 0;
        }

        private void EditSelectAllExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            FileList.SelectAll();
        }

        private void ArchiveAddFilesExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Title = "Pick files to add to the archive";

            // add the file filter based on what archive format we're trying to build
            switch (EditableArchive.ArchiveFormat)
            {
                case FileFormat.GR2_PC:
                    OpenDialog.Filter = "Any files|*.*";
                    break;
                case FileFormat.DDS_PC:
                    OpenDialog.Filter = "DDS image files|*.dds";
                    break;
                case FileFormat.DDS_PS4:
                    OpenDialog.Filter = "DDS image files|*.dds";
                    break;
                case FileFormat.GNF_PS4:
                    OpenDialog.Filter = "GNF image files|*.gnf|DDS-named GNF files|*.dds";
                    break;
                default:
                    throw new InvalidArchiveTypeException("Unknown archive format");
            }

            OpenDialog.Multiselect = true;

            if ((OpenDialog.ShowDialog(this) == true) && (OpenDialog.FileNames.Length > 0))
            {
                // Only the folder of the first picked file is remembered, since a multi-select
                // always comes from one folder in this dialog.
                sLastAddedFolder = System.IO.Path.GetDirectoryName(OpenDialog.FileNames[0]);
                AddFilesAndFoldersToArchive(OpenDialog.FileNames);
            }
        }

        private void ArchiveAddFolderExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            string sNewFolder;

            if (PickFolder("Pick a folder to add", sLastAddedFolder, out sNewFolder))
            {
                sLastAddedFolder = sNewFolder;
                AddFolderToArchive(sNewFolder);
            }
        }

        private void ArchiveAddSourceFileExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Title = "Pick source file to add contents to archive";
            OpenDialog.CheckFileExists = true;
            OpenDialog.Filter = "Text Files|*.txt|Any Files|*.*";

            if (OpenDialog.ShowDialog(this) == true)
            {
                // Each line of the list file is one path: an existing file is added with its name
                // worked out from the Data root, an existing folder is handed to
                // AddFolderToArchive, and any other non-blank line is logged as an error.
                using (StreamReader Reader = new StreamReader(OpenDialog.FileName))
                {
                    string sLine;
                    while ((sLine = Reader.ReadLine()) != null)
                    {
                        if (System.IO.File.Exists(sLine))
                            AddFileToArchive(sLine, string.Empty);
                        else if (Directory.Exists(sLine))
                            AddFolderToArchive(sLine);
                        else if (!string.IsNullOrWhiteSpace(sLine))
                            WriteErrorToLog(string.Format("Skipped non-existing path \"{0}\"", sLine));
                    }
                }
            }
        }

        private void ArchiveRemoveFilesCanExecute(object aSender, CanExecuteRoutedEventArgs aArgs)
        {
            // Remove needs both entries and a selection; the Delete key path in
            // FileListPreviewKeyDown checks only the selection count.
            aArgs.CanExecute = (EditableArchive.Entries.Count > 0) && (FileList.SelectedItems.Count > 0);
        }

        private void ArchiveRemoveFilesExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            RemoveSelectedFiles();
        }

        private void ArchiveExtractCanExecute(object aSender, CanExecuteRoutedEventArgs aArgs)
        {
            aArgs.CanExecute = EditableArchive.Entries.Count > 0;
        }

        private void ArchiveExtractExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            string sNewFolder;

            if (PickFolder("Pick a folder to extract to", sLastExtractionFolder, out sNewFolder))
            {
                sLastExtractionFolder = sNewFolder;

                // The target folder is created up front so the parallel extraction workers all
                // write into an existing directory.
                Directory.CreateDirectory(sNewFolder);

                // kick off a task to extract all files
                TaskDialog.RunnableTask TaskToRun = (aArg, aWorker) =>
                {
                    ObservableCollection<FileEntry> Files = aArg as ObservableCollection<FileEntry>;

                    Parallel.ForEach(Files, (curFile) =>
                    {
                        curFile.ExtractTo(sNewFolder);
                    });

                    return null;
                };
                TaskDialog TaskWindow = new TaskDialog(TaskToRun, EditableArchive.Entries, "Extract", "Extracting all files...", true);
                TaskWindow.Owner = this;
                TaskWindow.ShowDialog();
                // An error reported by the task dialog is rethrown on the UI thread as an
                // IOException with the original as its inner exception.
                if (TaskWindow.Error != null)
                {
                    throw new IOException("Failed to extract", TaskWindow.Error);
                }
            }
        }

        private void ArchiveExtractSelectedCanExecute(object aSender, CanExecuteRoutedEventArgs aArgs)
        {
            aArgs.CanExecute = (EditableArchive.Entries.Count > 0) && (FileList.SelectedItems.Count > 0);
        }

        private void ArchiveExtractSelectedExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            string sNewFolder;

            if (PickFolder("Pick a folder to extract to", sLastExtractionFolder, out sNewFolder))
            {
                sLastExtractionFolder = sNewFolder;

                Directory.CreateDirectory(sNewFolder);

                // kick off a task to extract all selected files
                TaskDialog.RunnableTask TaskToRun = (aArg, aWorker) =>
                {
                    // Here the argument is the list view's SelectedItems, so the items are cast to
                    // FileEntry before being extracted in parallel.
                    System.Collections.IList SelectedItems = aArg as System.Collections.IList;

                    Parallel.ForEach(SelectedItems.Cast<FileEntry>(), (selectedFile) =>
                    {
                        selectedFile.ExtractTo(sNewFolder);
                    });

                    return null;
                };
                TaskDialog TaskWindow = new TaskDialog(TaskToRun, FileList.SelectedItems, "Extract", "Extracting selected files...", true);
                TaskWindow.Owner = this;
                TaskWindow.ShowDialog();
                if (TaskWindow.Error != null)
                {
                    throw new IOException("Failed to extract", TaskWindow.Error);
                }
            }
        }

        private void ArchiveSettingsExecuted(object aSender, ExecutedRoutedEventArgs aArgs)
        {
            if (ShowSettingsDialog())
            {
                // Changing settings on an empty archive does not mark it dirty, since there would
                // be nothing to save.
                if (EditableArchive.Entries.Count > 0)
                    SetDirty(true);
            }
        }
        #endregion

        protected override void OnClosing(CancelEventArgs aArgs)
        {
            // The base handler runs first; the unsaved-changes prompt then decides whether to set
            // Cancel, and answering Yes closes without saving.
            base.OnClosing(aArgs);

            if (bDirty == true)
            {
                // prompt the user to save if there are unsaved changes
                if (MessageBox.Show(this, "Archive has not been saved, are you sure you wish to exit?", "Archive2", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                {
                    // set the flag so the window closing won't occur
                    aArgs.Cancel = true;
                }
            }
        }

        private void WindowLoaded(object aSender, RoutedEventArgs aArgs)
        {
            // check the command-line arguments
            App CurrentApp = (App)Application.Current;
            // Command-line options seed the archive settings before any inputs are loaded, so
            // files given on the command line are added under those settings.
            CommandLineArgs Args = CurrentApp.ProcessedCommandLineArgs;

            EditableArchive.ArchiveFormat = Args.Format;
            EditableArchive.FileCompressionType = Args.FileCompressionType;
            EditableArchive.ChunkStorageType = Args.TempFiles ? FileChunkStorageType.TempFiles : FileChunkStorageType.System;
            EditableArchive.ArchiveCount = Args.ArchiveCount;
            // A size of 0 on the command line means no limit and is mapped to UnlimitedSizeS; for
            // example 0 becomes UnlimitedSizeS, while 2048 is passed through unchanged.
            EditableArchive.MaxArchiveSizeMB = (Args.MaxArchiveSizeMB == 0) ? Archive2Interop.Archive.UnlimitedSizeS : Args.MaxArchiveSizeMB;
            EditableArchive.MaxChunkCount = Args.MaxChunkCount;
            EditableArchive.SingleMipChunkAreaX = Args.SingleMipChunkX;
            EditableArchive.SingleMipChunkAreaY = Args.SingleMipChunkY;
            bSaveStringTable = !Args.NoStrings;

            if (Args.Inputs != null)
            {
                // special case of loading an existing archive if it's the only input, and has the right file name
                if ((Args.Inputs.Length == 1) && IsArchiveFilename(Args.Inputs[0]))
                {
                    try
                    {
                        // A failed open is logged as an error rather than stopping startup; only
                        // IOException is caught here.
                        OpenArchive(Args.Inputs[0]);
                    }
                    catch (IOException)
                    {
                        WriteErrorToLog(string.Format("Failed to open archive \"{0}\"", Args.Inputs[0]));
                    }
                }
                else
                {
                    AddFilesAndFoldersToArchive(Args.Inputs);
                }
            }
        }

        #region Variable log height
        // based on the code at http://www.codeproject.com/KB/WPF/Expander_problem.aspx
        private void LogCollapsed(object aSender, RoutedEventArgs aArgs)
        {
            // These handlers sit on the root Grid and catch the routed Expander events, so the
            // sender is the Grid and OriginalSource is the expander that changed.
            Grid RootGrid = aSender as Grid;
            Expander LogExpander = aArgs.OriginalSource as Expander;

            if ((RootGrid != null) && (LogExpander != null))
            {
                // Row index is read from the expander rather than hard-coded, so moving the log to
                // another row keeps working.
                int iRow = Grid.GetRow(LogExpander);

                // Remember the height and set to Auto.
                rememberHeight = RootGrid.RowDefinitions[iRow].Height;
                // Without resetting to Auto, a row given a fixed height by the user would keep
                // that space empty while the log is collapsed.
                RootGrid.RowDefinitions[iRow].Height = GridLength.Auto;
            }
        }

        private void LogExpanded(object aSender, RoutedEventArgs aArgs)
        {
            Grid RootGrid = aSender as Grid;
            Expander LogExpander = aArgs.OriginalSource as Expander;

            if ((RootGrid != null) && (LogExpander != null))
            {
                int iRow = Grid.GetRow(LogExpander);
                RootGrid.RowDefinitions[iRow].Height = rememberHeight;
            }
        }
        #endregion

        #region Message handling
        private void WriteErrorToLog(string asError)
        {
            // try to marshal to the application thread (no-op if we are already on it)
            if (!this.Dispatcher.CheckAccess())
            {
                // BeginInvoke does not wait, so a caller on a worker thread returns before the
                // error appears, and the count is only updated on the UI thread.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate { WriteErrorToLog(asError); });
            }
            else
            {
                // write the message in red
                TextRange ErrorRange = new TextRange(LogOutput.Document.ContentEnd, LogOutput.Document.ContentEnd);
                ErrorRange.Text = asError + "\r\n";
                ErrorRange.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Red);

                LogOutput.ScrollToEnd();

                // Count, header notification and auto-expand happen together, so every error both
                // updates "Log (n errors)" and opens the log.
                ++iErrors;
                NotifyPropertyChanged("ErrorCount");
                LogExpander.IsExpanded = true;
            }
        }

        private void WriteMessageToLog(string asError)
        {
            // if we're quiet, bin the message
            if (!((App)Application.Current).ProcessedCommandLineArgs.Quiet)
            {
                if (!this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate() { WriteMessageToLog(asError); });
                }
                else
                {
                    LogOutput.AppendText(asError);
                    LogOutput.AppendText("\r\n");
                    LogOutput.ScrollToEnd();
                }
            }
        }
        #endregion

        #region File list handling
        private void FileListDragEnter(object aSender, DragEventArgs aArgs)
        {
            // Leaving Effects untouched for file drops keeps the default copy cursor; anything
            // else shows the no-drop cursor.
            if (!aArgs.Data.GetDataPresent(DataFormats.FileDrop))
                aArgs.Effects = DragDropEffects.None;
        }

        private void FileListDrop(object aSender, DragEventArgs aArgs)
        {
            if (aArgs.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] sSeletedPaths = (string[])aArgs.Data.GetData(DataFormats.FileDrop);

                // special case of loading an existing archive if it's the only input, and has the right file name
                if ((sSeletedPaths.Length == 1) && IsArchiveFilename(sSeletedPaths[0]))
                {
                    if (SaveAndCheckIfShouldContinue())
                        OpenArchive(sSeletedPaths[0]);
                }
                else
                {
                    AddFilesAndFoldersToArchive(sSeletedPaths);
                }
            }
        }

        private void FileListPreviewKeyDown(object aSender, KeyEventArgs aArgs)
        {
            if (aArgs.Key == Key.Delete)
            {
                // The key is only marked handled when something was removed or at least prompted
                // for, so Delete with nothing selected still reaches the list view.
                if (FileList.SelectedItems.Count > 0)
                {
                    RemoveSelectedFiles();
                    aArgs.Handled = true;
                }
            }
        }
        #endregion

        #region Filter handling
        private void FilterTimerTick(object aSender, EventArgs aArgs)
        {
            // Stopping first makes the tick one-shot; the next text or mode change starts it
            // again.
            FilterTimer.Stop();

            // clean up existing filter editbox state
            FilterEdit.Foreground = OldFilterEditBrush;
            FilterEdit.ToolTip = OldFilterEditToolTip;

            bool bIssueFilterComand = false;
            if (!string.IsNullOrEmpty(FilterEdit.Text))
            {
                // is it a regex filter?
                if (RegexFilterRadio.IsChecked == true)
                {
                    try
                    {
                        // compile the regex
                        FilterRegex = new Regex(FilterEdit.Text, RegexOptions.IgnoreCase);
                    }
                    catch (ArgumentException aEx)
                    {
                        // no valid regex, change state of editbox to display error
                        bIssueFilterComand = true;
                        FilterRegex = null;
                        FilterEdit.Foreground = Brushes.Red;
                        FilterEdit.ToolTip = aEx.Message;
                    }
                }
            }

            // perform the filter if we made it this far
            if (!bIssueFilterComand)
            {
                FilteredArchive.View.Refresh();
            }
        }

        /// <summary>
        /// Called by the view once for each entry on every Refresh; it reads the live text box and
        /// radio state rather than a snapshot taken at tick time.
        /// </summary>
        private void FilterFiles(object aSender, FilterEventArgs aArgs)
        {
            FileEntry TestedEntry = aArgs.Item as FileEntry;

            // non-existent filter?
            if (string.IsNullOrEmpty(FilterEdit.Text))
            {
                aArgs.Accepted = true;
            }
            else if (NormalFilterRadio.IsChecked == true)
            {
                // Case-insensitive substring match: the text "tex" accepts an entry named
                // "Textures\a.dds" as well as "meshes\vertex.nif".
                aArgs.Accepted = (TestedEntry.ArchiveName.IndexOf(FilterEdit.Text, StringComparison.CurrentCultureIgnoreCase) != -1);
            }
            else if ((RegexFilterRadio.IsChecked == true) && (FilterRegex != null))
            {
                // Regex mode with a null pattern falls through to the final branch and accepts
                // everything.
                aArgs.Accepted = FilterRegex.IsMatch(TestedEntry.ArchiveName);
            }
            else
            {
                aArgs.Accepted = true;
            }
        }
        #endregion

        #region File handling
        private void SaveArchive()
        {
            // do we have an existing name?
            if (string.IsNullOrEmpty(sArchiveName))
            {
                // An archive with no stored name goes through Save As, which also handles the
                // empty-archive case with a message box.
                SaveArchiveAs();
            }
            else
            {
                try
                {
                    // The dirty flag and log message only follow a successful save; on IOException
                    // the archive stays dirty.
                    EditableArchive.SaveArchiveWithProgress(sArchiveName, bSaveStringTable, this);
                    SetDirty(false);
                    WriteMessageToLog(string.Format("Saved archive \"{0}\"", sArchiveName));
                }
                catch (IOException aEx)
                {
                    string sReason = aEx.Message;
                    // The inner exception's message is preferred when present, as it usually holds
                    // the underlying file system reason.
                    if (aEx.InnerException != null)
                        sReason = aEx.InnerException.Message;
                    WriteErrorToLog(string.Format("Failed to save archive\"{0}\": {1}", sArchiveName, sReason));
                }
            }
        }

        private void SaveArchiveAs()
        {
            if (EditableArchive.Entries.Count > 0)
            {
                // prompt for a filename to save as
                SaveFileDialog SaveDialog = new SaveFileDialog();

                SaveDialog.Title = "Save Archive";
                SaveDialog.Filter = "BA2 Archive|*.ba2|TDX Archive|*.tdx";

                if (SaveDialog.ShowDialog(this) == true)
                {
                    try
                    {
                        EditableArchive.SaveArchiveWithProgress(SaveDialog.FileName, bSaveStringTable, this);
                        // The new name is stored only after the save succeeds, so a failed Save As
                        // keeps the previous file name, and the error message uses that old name.
                        SetFileName(SaveDialog.FileName);
                        SetDirty(false);
                        WriteMessageToLog(string.Format("Saved archive \"{0}\"", sArchiveName));
                    }
                    catch (IOException aEx)
                    {
                        string sReason = aEx.Message;
                        if (aEx.InnerException != null)
                            sReason = aEx.InnerException.Message;
                        WriteErrorToLog(string.Format("Failed to save archive\"{0}\": {1}", sArchiveName, sReason));
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "No files to save into an archive - please add files before attempting to save", "Archive2", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private bool SaveAndCheckIfShouldContinue()
        {
            // Defaults to continue when nothing is dirty or the user picks No; Cancel stops the
            // caller, and Yes continues only if SaveArchive left the archive clean.
            bool bContinue = true;

            // has the current archive been saved yet?
            if (bDirty)
            {
                MessageBoxResult Result = MessageBox.Show(this, "Changes have not been saved, save first?", "Archive2", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                if (Result == MessageBoxResult.Cancel)
                {
                    // cancel the current operation (new, open, etc.)
                    bContinue = false;
                }
                else if (Result == MessageBoxResult.Yes)
                {
                    // save the file
                    SaveArchive();
                    bContinue = !bDirty;
                }
            }

            return bContinue;
        }

        private void OpenArchive(string aArchiveName)
        {
            // Logged before loading, so the message appears even when the load throws; in that
            // case the file name and dirty flag are not updated.
            WriteMessageToLog(string.Format("Opened archive \"{0}\"", aArchiveName));

            // read through the file, reading everything into memory since we pretty much have to anyway
            EditableArchive.LoadArchiveWithProgress(aArchiveName, false, this);
            SetFileName(aArchiveName);
            SetDirty(false);
            WriteMessageToLog(string.Format("Archive contains {0} files", EditableArchive.Entries.Count));
        }

        private void AddFilesAndFoldersToArchive(string[] aFilesAndFolders)
        {
            // for each file in the list
            foreach (string curPath in aFilesAndFolders)
            {
                // Existing directories are walked recursively; every other path, including ones
                // that do not exist, goes to AddFileToArchive, which logs and skips missing files.
                if (Directory.Exists(curPath) == true)
                    AddFolderToArchive(curPath);
                else
                    AddFileToArchive(curPath, "");
            }
        }

        private void AddFileToArchive(string aFilename, string aRelativeTo)
        {
            string sArchiveFilename = "";

            // An empty aRelativeTo selects the Data-based naming; otherwise the name in the
            // archive is built from the path relative to aRelativeTo.
            if (string.IsNullOrEmpty(aRelativeTo))
                sArchiveFilename = Archive.GetPathRelativeToData(aFilename);
            else
                sArchiveFilename = Archive.GetPathRelativeToOther(aFilename, aRelativeTo);

            FileInfo NewFileInfo = new FileInfo(aFilename);
            // Missing and zero-length files are logged as errors and skipped before the archive is
            // touched, so they never set the dirty flag.
            if (NewFileInfo.Exists == false)
            {
                WriteErrorToLog(string.Format("Skipped non-existing file \"{0}\"", aFilename));
                return;
            }

            if (NewFileInfo.Length == 0)
            {
                WriteErrorToLog(string.Format("Skipped zero-length file \"{0}\"", aFilename));
                return;
            }

            try
            {
                // Only a successful add marks the archive dirty; format and ID-collision failures
                // are logged with the name carried by the exception, and other exceptions
                // propagate to the caller.
                EditableArchive.AddOrReplaceFile(new LooseFileEntry(sArchiveFilename, aFilename));
                SetDirty(true);
            }
            catch (InvalidFileFormatException aEx)
            {
                WriteErrorToLog(string.Format("Skipped file \"{0}\" due to invalid format", aEx.Filename));
            }
            catch (ResourceIDCollisionException aEx)
            {
                WriteErrorToLog(string.Format("Skipped duplicate file \"{0}\"", aEx.Filename));
            }
        }

        private void AddFolderToArchive(string asFolderName)
        {
            // work out if a folder in the path contains the magic "Data" folder, and if so we want to start the relative paths from there
            bool bRelativeToData = !Archive.HasDataInPath(asFolderName);

            DirectoryInfo CurDir = new DirectoryInfo(asFolderName);

            // record our current parent folder before we recurse into the sub-folders
            string sParentFolder = asFolderName;
            // A drive root has no parent, so the folder itself becomes the base; for
            // "C:\Mod\Textures" the base is "C:\Mod".
            if (CurDir.Parent != null)
                sParentFolder = CurDir.Parent.FullName;

            // grab all the files in this folder, including from sub-folders
            foreach (FileInfo curFile in CurDir.EnumerateFiles("*", SearchOption.AllDirectories))
            {
                AddFileToArchive(curFile.FullName, bRelativeToData ? sParentFolder : "");
            }
        }

        private void RemoveSelectedFiles()
        {
            // double-check with the user
            if (MessageBox.Show(this, string.Format("Are you sure you wish to remove {0} file(s)?", FileList.SelectedItems.Count), "Archive2", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                // get a list of file names only
                HashSet<string> FileNames = new HashSet<string>(FileList.SelectedItems.Cast<FileEntry>().Select(curFile => curFile.ArchiveName));
                // RemoveFiles returns whether anything was removed, and only then is the archive
                // marked dirty.
                if (EditableArchive.RemoveFiles(FileNames))
                    SetDirty(true);
            }
        }
        #endregion

        private void SetFileName(string asNewFilename)
        {
            // Both setters refresh the title so that the name and the unsaved marker can never go
            // stale.
            sArchiveName = asNewFilename;
            UpdateTitlebar();
        }

        private void SetDirty(bool abDirty)
        {
            bDirty = abDirty;
            UpdateTitlebar();
        }

        private bool IsArchiveFilename(string aName)
        {
            // Extension comparison ignores case: "Meshes.BA2" is an archive name, while
            // "Meshes.ba2.bak" is not, because only ".bak" is compared.
            string sExtension = Path.GetExtension(aName);
            return ((string.Compare(sExtension, ".tdx", true) == 0) || (string.Compare(sExtension, ".ba2", true) == 0));
        }

        private void UpdateTitlebar()
        {
            // Example: a dirty archive saved as "D:\Out\Meshes.ba2" gives "Archive2 -
            // Meshes.ba2*"; a new unsaved one gives "Archive2".
            StringBuilder NewTitle = new StringBuilder("Archive2");

            // add the archive name
            if (!string.IsNullOrEmpty(sArchiveName))
                NewTitle.AppendFormat(" - {0}", Path.GetFileName(sArchiveName));

            // dirty?
            if (bDirty)
                NewTitle.Append("*");

            Title = NewTitle.ToString();
        }

        private bool PickFolder(string asTitle, string asStartingFolder, out string arsFolder)
        {
            CommonOpenFileDialog CommonDialog = new CommonOpenFileDialog();
            // The last folder is only used as a starting point when it still exists, so a deleted
            // folder falls back to the dialog's default location.
            if (!string.IsNullOrEmpty(asStartingFolder) && System.IO.Directory.Exists(asStartingFolder))
                CommonDialog.InitialDirectory = asStartingFolder;
            CommonDialog.Title = asTitle;
            CommonDialog.EnsurePathExists = true;
            CommonDialog.IsFolderPicker = true;

            if (CommonDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // set the input location to that picked by the user
                arsFolder = CommonDialog.FileName;
                return true;
            }
            else
            {
                // The out value is always assigned, as C# requires, with an empty string on
                // cancel; callers act on the returned bool only.
                arsFolder = "";
                return false;
            }
        }

        private bool ShowSettingsDialog()
        {
            bool bSet = false;

            // The dialog is filled from the archive's current settings and writes them back only
            // on OK, so cancelling changes nothing and returns false.
            ArchiveSettingsWindow Settings = new ArchiveSettingsWindow(EditableArchive.ArchiveFormat, EditableArchive.FileCompressionType, EditableArchive.MaxArchiveSizeMB, EditableArchive.ArchiveCount, EditableArchive.MaxChunkCount, EditableArchive.SingleMipChunkAreaX, EditableArchive.SingleMipChunkAreaY, bSaveStringTable);
            Settings.Owner = this;

            if (Settings.ShowDialog() == true)
            {
                EditableArchive.ArchiveFormat = Settings.Format;
                EditableArchive.FileCompressionType = Settings.FileCompression;
                EditableArchive.MaxArchiveSizeMB = Settings.MaxArchiveSize;
                EditableArchive.ArchiveCount = Settings.ArchiveCount;
                EditableArchive.MaxChunkCount = Settings.MaxChunks;
                EditableArchive.SingleMipChunkAreaX = Settings.SingleMipChunkAreaX;
                EditableArchive.SingleMipChunkAreaY = Settings.SingleMipChunkAreaY;
                bSaveStringTable = Settings.SaveStringTable;

                bSet = true;
            }

            return bSet;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string asPropertyName)
        {
            // The handler is tested for null before the call because raising an event that has no
            // subscribers would throw NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(asPropertyName));
        }
    }
}
