/*
 * Builds a display entry for code running between two action events on a call frame. It takes its
 * duration from a previous push or pop to the next queue entry or action entry, and formats that
 * duration into the display label.
 */
namespace PapyrusProfileAnalyzer.StackDisplayEntries {
	/// <summary>
	/// A call frame entry that represents code being run in a function.
	/// </summary>
	internal class CodeEntry : CallEntry {
		public CodeEntry( ProfileEntry aPrevEntry, ProfileEntry aQueueEntry, ProfileEntry aActionEntry ) {
			if( aPrevEntry == null ) {
				throw new System.ArgumentException( "A code entry requires a previous entry" );
			}
			if( aPrevEntry.Type != ProfileEntry.EntryType.Push && aPrevEntry.Type != ProfileEntry.EntryType.Pop ) {
				throw new System.ArgumentException( "A code entry previous entry must be an action type" );
			}
			if( aQueueEntry != null && aQueueEntry.Type != ProfileEntry.EntryType.QueuePush && aQueueEntry.Type != ProfileEntry.EntryType.QueuePop ) {
				throw new System.ArgumentException( "A code entry queue entry must be of queue type" );
			}
			if( aActionEntry != null && aActionEntry.Type != ProfileEntry.EntryType.Push && aActionEntry.Type != ProfileEntry.EntryType.Pop ) {
				throw new System.ArgumentException( "A code entry action entry must be of action type" );
			}

			// -1 marks that no following entry was given. A queue entry takes precedence over an
			// action entry when both are given. For example, a previous entry at 10.0ms and a
			// queue entry at 12.5ms give "<code> - 2.50ms".
			float lDuration = -1.0f;
			if( aQueueEntry != null ) {
				lDuration = aQueueEntry.TimeMS - aPrevEntry.TimeMS;
			} else if( aActionEntry != null ) {
				lDuration = aActionEntry.TimeMS - aPrevEntry.TimeMS;
			}

			// Only an exact zero gap clears the flag.
			bhasDuration = lDuration != 0;

			if( lDuration != -1.0f ) {
				sdisplayString = string.Format( "<code> - {0:0.00}ms", lDuration );
			} else {
				sdisplayString = "<code> - ??ms";
			}
		}
		private readonly bool bhasDuration;

		public bool HasDuration => bhasDuration;
	}
}
