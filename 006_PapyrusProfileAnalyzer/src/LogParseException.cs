/*
 * Carries a log parse error with the file name and line number taken from a LogFileReader when
 * thrown, so callers can report where parsing failed.
 */
using System;

namespace PapyrusProfileAnalyzer
{
	/// <summary>
	/// Exception that was thrown during parsing a log file.
	/// </summary>
	class LogParseException : System.Exception
	{
		string					sfilename;
		int						ilineNumber;
		
		public LogParseException( string asMessage )
			: base( asMessage )
		{
			// Without a reader, -1 marks the line as unknown, which HasLineInformation tests.
			sfilename	= "<unknown>";
			ilineNumber	= -1;
		}

		public LogParseException( string asMessage, LogFileReader aReader )
			: base( asMessage )
		{
			ilineNumber	= aReader.CurrentLineNum;
			sfilename	= aReader.Filename;
		}

		public LogParseException( string asMessage, Exception aInnerException, LogFileReader aReader )
			: base( asMessage, aInnerException )
		{
			ilineNumber	= aReader.CurrentLineNum;
			sfilename	= aReader.Filename;
		}

		public bool HasLineInformation
		{
			get { return ilineNumber != -1; }
		}

		public int LineNumber
		{
			get { return ilineNumber; }
		}

		public string Filename
		{
			get { return sfilename; }
		}

		public string GetFormattedMessage()
		{
			return String.Format( "{0} ({1}):\n{2}", sfilename, ilineNumber, this.Message );
		}
	}
}
