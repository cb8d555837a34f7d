/*
 * Holds one log file's path and the stack dumps parsed from it. The constructor only records the
 * path. Read opens the file through LogFileReader and scans it line by line for a frozen-VM marker
 * followed by a stack-dump header, handing the reader to a new LogDump to consume each dump. Dumps
 * go into an observable list that the UI binds to, and SelectedDump starts on the first one.
 * Failures while reading come out as LogParseException.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;

namespace PapyrusStackDumpAnalyzer
{
	/// <summary>
	/// Manages an opened log file and all its dumps.
	/// </summary>
	public class LogFile : INotifyPropertyChanged
	{
        /// <summary>
        /// Read clears and refills this same collection, so a reload never replaces the list the UI
        /// is bound to.
        /// </summary>
        private ObservableCollection<LogDump> dumps = new ObservableCollection<LogDump>();
		private readonly string sfilename;
		private readonly string sfullPath;

		/// <summary>
		/// Constructor. Just pass the filename and remember it for lazy loading.
		/// </summary>
		/// <param name="asFilenameAndPath">Filename and path of the log to open.</param>
		public LogFile(string asFilenameAndPath)
		{
			sfilename = Path.GetFileName(asFilenameAndPath);
			sfullPath = asFilenameAndPath;
		}

		public ObservableCollection<LogDump> Dumps
		{
			get { return this.dumps; }
		}

		private LogDump selectedDump;

		public LogDump SelectedDump
		{
			get { return this.selectedDump; }
			set
			{
				this.selectedDump = value;
				this.NotifyPropertyChanged("SelectedDump");
			}
		}

		public string Filename
		{
			get { return this.sfilename; }
		}

		public string FullPath
		{
			get { return this.sfullPath; }
		}

		/// <summary>
		/// Read the log file and pull out all dumps.
		/// </summary>
		public void Read()
		{
			// Clearing first means a reload starts from an empty list rather than appending
			// duplicates of dumps already found.
			this.dumps.Clear();

			using (LogFileReader loReader = new LogFileReader(this.sfullPath))
			{
				try
				{
					while (!loReader.EndOfStream)
					{
						string lsLine = loReader.PopLine();
						if (lsLine == "VM is frozen")
						{
							// Might be a log with info on a frozen VM.  Look for tell-tale info on the next line.
							string lsNextLine = loReader.PeekLine();
							// Peek rather than pop, so the header line stays in the reader for
							// LogDump.Read. A dump is only taken when the header starts at index
							// 0, so a line with leading spaces before the header is skipped.
							if (!String.IsNullOrEmpty(lsNextLine) && lsNextLine.IndexOf("Dumping stack") == 0)
							{
								// Passes the current count, so dumps get 0, 1, 2 in the order they
								// appear in the file.
								LogDump loDump = new LogDump(this.dumps.Count);
								loDump.Read(loReader);
								this.dumps.Add(loDump);
							}
						}
					}

					// A file with no frozen-VM marker leaves the list empty and the selection
					// null.
					if (this.dumps.Count > 0)
					{
						this.SelectedDump = this.dumps[0];
					}
					else
					{
						this.SelectedDump = null;
					}
				}
				catch (LogParseException eLogParseException)
				{
					// These handlers sit inside the using block, so loReader is still open when it
					// is handed to a new exception.
					if (eLogParseException.HasLineInformation)
					{
						// We're already collecting line information, so we're not already collecting it higher up in the stack.
						// This means we can just rethrow.
						throw;
					}
					else
					{
						// Nobody added line information to our LogParseException, so let's do it if we can.
						throw new LogParseException(eLogParseException.Message, loReader);
					}
				}
				catch (IOException eIOException)
				{
					// We can't be sure how eIOException normally gets thrown, so we'll just wrap it.
					throw new LogParseException(eIOException.Message, loReader);
				}
				catch (FormatException eFormatException)
				{
					// We can't be sure how eFormatException normally gets thrown, so we'll just wrap it.
					throw new LogParseException(eFormatException.Message, loReader);
				}
			}
		}

		#region INotifyPropertyChanged Implementation

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string asPropertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(asPropertyName));
			}
		}
		#endregion
	}
}
