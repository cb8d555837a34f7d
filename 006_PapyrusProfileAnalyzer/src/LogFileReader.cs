/*
 * Reads a caret-separated profiling log one line at a time and turns each function event line into
 * a ProfileEntry. As a side effect, it records engine pause and resume timestamps in its own
 * pause-range collection. ReadEntry recurses past blank lines, the opening header, start and done
 * markers, and pause lines. It returns null at end of stream or on a "log closed" line, and throws
 * LogParseException, carrying this reader, for any other line. Dispose closes the underlying
 * StreamReader.
 */
using System.IO;

namespace PapyrusProfileAnalyzer {
	public class LogFileReader : System.IDisposable {
		private StreamReader reader;

		private string filename;
		private int currentLine = 0;
		private CollectedPauseRanges pausedRanges = new CollectedPauseRanges();

		public LogFileReader( string aFilename ) {
			reader = new StreamReader( aFilename );
			filename = aFilename;
		}

		public bool EndOfStream => reader.EndOfStream;
		public int CurrentLineNum => currentLine;
		public string Filename => filename;
		public CollectedPauseRanges PauseRanges => pausedRanges;

		public ProfileEntry ReadEntry() {
			string lLine = this.ReadLine();
			if( string.IsNullOrEmpty( lLine ) ) {
				return null;
			}

			string[] lEntryParts = lLine.Split( new char[] { '^' } );
			if( lEntryParts.Length == 2 ) {
				// The integer timestamp is divided by 1000 and stored as the entry time, so
				// "12345" becomes 12.345.
				float lTime = (float)long.Parse( lEntryParts[0] ) / 1000.0f;
				string lType = lEntryParts[1].ToLowerInvariant();
				if( lType == "vm_pause" ) {
					pausedRanges.AddPause( lTime );
					return ReadEntry();
				} else if( lType == "vm_resume" ) {
					pausedRanges.AddResume( lTime );
					return ReadEntry();
				} else {
					throw new LogParseException( string.Format( "Malformed profile log entry - type {0} has the wrong number of parts", lEntryParts[1] ), this );
				}
			} else if( lEntryParts.Length == 3 ) {
				string lType = lEntryParts[1].ToLowerInvariant();
				if( lType == "start" || lType == "done" ) {
					return ReadEntry();
				} else {
					throw new LogParseException( string.Format( "Malformed profile log entry - type {0} has the wrong number of parts", lEntryParts[1] ), this );
				}
			} else if( lEntryParts.Length == 6 ) {
				float lTime = (float)long.Parse( lEntryParts[0] ) / 1000.0f;
				ProfileEntry.EntryType lEntryType = ProfileEntry.StringToType( lEntryParts[1] );
				int lStackID = int.Parse( lEntryParts[2] );
				int lStackFrame = int.Parse( lEntryParts[3] );
				string lObjectName = lEntryParts[4];
				// The function field must split into exactly three dot-separated parts: state,
				// script and function. For example, "a.b.c" gives state a, script b and function
				// c, while two or four parts raise an error.
				string[] lFullFunctionName = lEntryParts[5].Split( new char[] { '.' } );
				if( lFullFunctionName.Length == 3 ) {
					string lStateName = lFullFunctionName[0];
					string lScriptName = lFullFunctionName[1];
					string lFunctionName = lFullFunctionName[2];
					return new ProfileEntry( lEntryType, lTime, lStackID, lStackFrame, lObjectName, lStateName, lScriptName, lFunctionName );
				} else {
					throw new LogParseException( "Malformed function name", this );
				}
			} else if( lEntryParts.Length == 1 ) {
				string lLowerLine = lLine.ToLowerInvariant();
				// The header is skipped only when it is the first line read; currentLine also
				// counts blank lines.
				if( this.CurrentLineNum == 1 && lLowerLine.Contains( "log opened" ) ) {
					return this.ReadEntry();
				} else if( lLowerLine == "log closed" ) {
					return null;
				}
			}

			throw new LogParseException( "Invalid profile log entry", this );
		}

		private string ReadLine() {
			string lRet = "";
			// Blank lines are skipped after trimming. At end of stream the result is "", which
			// ReadEntry treats as the end of the log.
			while( !this.EndOfStream && string.IsNullOrEmpty( lRet ) ) {
				this.currentLine++;
				lRet = this.reader.ReadLine().Trim();
			}
			return lRet;
		}

		~LogFileReader() {
			this.Dispose( false );
		}

		public void Dispose() {
			this.Dispose( true );
			System.GC.SuppressFinalize( this );
		}

		/// <summary>
		/// The finalizer passes false, so the managed reader is disposed only from an explicit
		/// Dispose call.
		/// </summary>
		private void Dispose( bool abSafeToDisposeManaged ) {
			if( abSafeToDisposeManaged ) {
				this.reader.Dispose();
			}
		}
	}
}
