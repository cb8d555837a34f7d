/*
 * One event line of a profile log: a call being queued, pushed, having its return queued, or
 * popped, on one stack frame of one stack. Entries from several logs of the same session can hold
 * the same event, which IsDuplicate recognises, and IsSameCall tells whether two entries belong to
 * one call of one function.
 */
using System;

namespace PapyrusProfileAnalyzer {
	public class ProfileEntry {
		public enum EntryType {
			QueuePush,
			Push,
			QueuePop,
			Pop
		}

		private readonly EntryType etype;
		private readonly float ftimeMS;
		private readonly int istackID;
		private readonly int istackFrame;
		private readonly string sobjectName;
		private readonly string sstateName;
		private readonly string sscriptName;
		private readonly string sfunctionName;

		public ProfileEntry( EntryType aeType, float afTimeMS, int aiStackID, int aiStackFrame, string asObjectName, string asStateName, string asScriptName, string asFunctionName ) {
			etype = aeType;
			ftimeMS = afTimeMS;
			istackID = aiStackID;
			istackFrame = aiStackFrame;
			sobjectName = asObjectName;
			sstateName = asStateName;
			sscriptName = asScriptName;
			sfunctionName = asFunctionName;
		}

		public EntryType Type => etype;
		public float TimeMS => ftimeMS;
		public int StackID => istackID;
		public int StackFrame => istackFrame;
		public string ObjectName => sobjectName;
		public string StateName => sstateName;
		public string ScriptName => sscriptName;
		public string FunctionName => sfunctionName;
		public string FullFunctionName => string.Format( "{0}.{1}", sscriptName, sfunctionName );

		public static string TypeToString( EntryType aeType ) {
			return aeType.ToString();
		}

		/// <summary>
		/// Reads the type names that TypeToString writes, ignoring case.
		/// </summary>
		public static EntryType StringToType( string asType ) {
			EntryType lType;
			if( !Enum.TryParse( asType, true, out lType ) || !Enum.IsDefined( typeof( EntryType ), lType ) ) {
				throw new LogParseException( string.Format( "Unknown profile entry type {0}", asType ) );
			}
			return lType;
		}

		/// <summary>
		/// True when both entries are on the same stack frame of the same stack and name the same
		/// function on the same object.
		/// </summary>
		public bool IsSameCall( ProfileEntry aOther ) {
			return aOther != null && istackID == aOther.istackID && istackFrame == aOther.istackFrame
				&& string.Equals( FullFunctionName, aOther.FullFunctionName, StringComparison.OrdinalIgnoreCase )
				&& sobjectName == aOther.sobjectName;
		}

		/// <summary>
		/// True when the other entry records the same event: the same call, type and time.
		/// </summary>
		public bool IsDuplicate( ProfileEntry aOther ) {
			return IsSameCall( aOther ) && etype == aOther.etype && ftimeMS == aOther.ftimeMS;
		}

		/// <summary>
		/// The entry paired with this one: a push with its pop and back, a queued call with its
		/// push and a queued return with its pop.
		/// </summary>
		public bool IsTargetPair( ProfileEntry aOther ) {
			if( !IsSameCall( aOther ) ) {
				return false;
			}
			switch( etype ) {
				case EntryType.Pop:
					return aOther.etype == EntryType.Push;
				case EntryType.QueuePush:
					return aOther.etype == EntryType.Push;
				default:
					return aOther.etype == EntryType.Pop;
			}
		}

		/// <summary>
		/// A queue entry keeps its own type, time and stack position, and takes the object, state,
		/// script and function of the push it belongs to.
		/// </summary>
		public ProfileEntry MergeWithPush( ProfileEntry aPush ) {
			return new ProfileEntry( etype, ftimeMS, istackID, istackFrame, aPush.sobjectName, aPush.sstateName, aPush.sscriptName, aPush.sfunctionName );
		}

		public ProfileEntry CloneAdjustedForPause( CollectedPauseRanges aPauseRanges ) {
			return new ProfileEntry( etype, aPauseRanges.AdjustTime( ftimeMS ), istackID, istackFrame, sobjectName, sstateName, sscriptName, sfunctionName );
		}
	}
}
