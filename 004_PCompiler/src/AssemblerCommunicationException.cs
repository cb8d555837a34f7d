/*
 * Exception thrown by the assembler wrapper when signalling the child fails, a reply times out, or
 * a reply's tag or status is rejected.
 */
using System;

namespace PCompiler
{
	class AssemblerCommunicationException : ApplicationException
	{
		public AssemblerCommunicationException() : base() { }
		public AssemblerCommunicationException(string aMessage) : base(aMessage) { }
		public AssemblerCommunicationException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }
	}
}
