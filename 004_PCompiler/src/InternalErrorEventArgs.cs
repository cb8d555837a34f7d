/*
 * Carries an internal error's message text, line and column as event data; the constructor fixes
 * all three values, and read-only properties expose them.
 */
using System;

namespace PCompiler
{
	internal class InternalErrorEventArgs : EventArgs
	{
		private readonly string sError = "";
		private readonly int iLineNumber;
		private readonly int iColumnNumber;

		public string ErrorText
		{
			get
			{
				return sError;
			}
		}

		public int LineNumber
		{
			get
			{
				return iLineNumber;
			}
		}

		public int ColumnNumber
		{
			get
			{
				return iColumnNumber;
			}
		}

		public InternalErrorEventArgs(string asErrorText, int aiLineNumber, int aiColumnNumber)
		{
			sError = asErrorText;
			iLineNumber = aiLineNumber;
			iColumnNumber = aiColumnNumber;
		}
	}
}
