/*
 * Parses stack dumps that a script engine writes into a log into stacks, frames and variables, and
 * builds sorted, filterable and groupable WPF collection views over them. LogFileReader supplies
 * lines with the log prefix stripped, plus one line of lookahead. LogDump.Read peeks to decide
 * whether another stack follows, StackDump.Read consumes a fixed run of header lines, and then
 * FrameDump and FrameVariable keep reading while their tab-indented lines continue. Every field is
 * cut out with StackParseUtilities.GetTextBetween, which throws LogParseException when an expected
 * marker is missing. After reading, LogDump indexes the stacks by the form name of each frame into
 * ObjectUseInfo entries, whose views can hide stacks rooted in requested calls, while its own
 * stack view can be grouped by any StackDump property, largest group first.
 */
namespace PapyrusStackDumpAnalyzer {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Text;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;


	/// <summary>
	/// Represents a Papyrus script frame in a stack dump
	/// </summary>
	public class FrameDump : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;


		public FrameDump() {
		}

		public string FunctionName {
			get { return sfunctionName; }
		}

		public string ScriptName {
			get { return sscriptName; }
		}

		public string FormName {
			get { return sformName; }
		}

		public string FormattedFunction {
			get { return sformattedFunction; }
		}

		/// <summary>
		/// Read by ObjectUseInfo's filter on a stack's root frame to hide requested calls.
		/// </summary>
		public bool IsRequestedCall {
			get { return bisRequestedCall; }
		}

		public string FileName {
			get { return sfileName; }
		}

		/// <summary>
		/// Stays -1 for requested calls and when the text after "Line" is not a number.
		/// </summary>
		public int LineNumber {
			get { return ilineNumber; }
		}

		public int InstructionPointer {
			get { return iinstructionPointer; }
		}

		/// <summary>
		/// -1 when the IP line has no instruction index or when the frame has no IP line.
		/// </summary>
		public int InstructionIndex {
			get { return iinstructionIndex; }
		}

		public ObservableCollection<FrameVariable> Variables {
			get { return variablesA; }
		}


		/// <summary>
		/// Parse the frame from the stack dump file.  Returns false if parsing fails.
		/// </summary>
		public bool Read( LogFileReader aReader ) {
			// A frame starts with a tab-led function line. Peeking first leaves any other line
			// (the next stack header or the end marker) unread, so the caller sees it and
			// StackDump's frame loop stops.
			string sLine = aReader.PeekLine();
			if (string.IsNullOrEmpty( sLine ) || (sLine.Length < 1) || (sLine[0] != '\t')) {
				return false;
			}

			ParseFunctionName( aReader.PopLine() );

			sLine = aReader.PeekLine();
			// Right after a function line, null means the log ended in the middle of a stack,
			// which is treated as malformed input rather than the end of the frame.
			if (sLine == null) {
				throw new LogParseException( "Unexpected null line while reading frame dump", aReader );
			}

			// Lines with three leading tabs belong to this frame (an IP line, then variables). Any
			// other line starts the next frame or section, so this frame has no detail lines.
			if (!sLine.StartsWith( "\t\t\t" )) {
				return true;
			}

			// The IP line is checked only once, before the variables, and it is consumed so
			// FrameVariable never reads it as a variable.
			if (sLine.StartsWith( "\t\t\tIP" )) {
				ParseIP( aReader.PopLine() );
			}

			variablesA.Clear();
			bool bReadVariable = true;
			// Each FrameVariable consumes one three-tab line. The first line that does not match
			// ends the loop and stays peeked for the caller.
			while (bReadVariable) {
				FrameVariable vari = new FrameVariable();
				bReadVariable = vari.Read( aReader );
				if (bReadVariable) {
					variablesA.Add( vari );
				}
			}

			return true;
		}


		private void ParseFunctionName( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Unexpected empty line while trying to read function name" );
			}

			sfunctionName = StackParseUtilities.GetTextBetween( asLine, "\t\t", " -" );		// function
			NotifyPropertyChanged( "FunctionName" );

			// The script name needs two dots in the function name and the form name needs one;
			// with fewer, GetTextBetween throws LogParseException.
			sscriptName = StackParseUtilities.GetTextBetween( sfunctionName, ".", "." );	// script
			NotifyPropertyChanged( "ScriptName" );

			sformName = StackParseUtilities.GetTextBetween( sfunctionName, "", "." );		// form
			NotifyPropertyChanged( "FormName" );

			// A requested call has no file or line, so those fields keep their defaults and the
			// formatted text ends in "(Requested Call)".
			bisRequestedCall = asLine.LastIndexOf( "(requested call)" ) != -1;
			NotifyPropertyChanged( "IsRequestedCall" );

			StringBuilder formattedFunction = new StringBuilder();
			formattedFunction.AppendFormat( "{0} - ", sfunctionName );
			if (!bisRequestedCall) {
				sfileName = StackParseUtilities.GetTextBetween( asLine, "- ", " Line" );	// filename
				NotifyPropertyChanged( "FileName" );

				// Takes everything after the last "Line" up to the end of the line. TryParse
				// accepts the surrounding whitespace, so " 12" gives 12.
				string sLineNumber = asLine.Substring( asLine.LastIndexOf( "Line" ) + "Line".Length );
				if (!int.TryParse( sLineNumber, out ilineNumber )) {
					ilineNumber = -1;					// line number
				}
				NotifyPropertyChanged( "LineNumber" );

				formattedFunction.AppendFormat( "{0} Line {1}", sfileName, ilineNumber );
			} else {
				formattedFunction.Append( "(Requested Call)" );
			}

			sformattedFunction = formattedFunction.ToString();
			NotifyPropertyChanged( "FormattedFunction" );
		}

		private void ParseIP( string asLine ) {
			// The IP text runs to "Instruction:", or to the end of the line if that marker is
			// absent. int.Parse accepts the padding but throws FormatException, not
			// LogParseException, on non-numeric text.
			iinstructionPointer = int.Parse( StackParseUtilities.GetTextBetween( asLine, "IP:", "Instruction:", StackParseUtilities.ParseMode.SuffixOptional ) );		// instruction pointer
			NotifyPropertyChanged( "InstructionPointer" );

			// ElementOptional returns "" only when neither "Instruction:" nor "Line:" is present,
			// so "\t\t\tIP: 5" gives IP 5 and index -1.
			string sInstructionIndex = StackParseUtilities.GetTextBetween( asLine, "Instruction:", "Line:", StackParseUtilities.ParseMode.ElementOptional );		// instruction index
			iinstructionIndex = (sInstructionIndex.Length == 0) ? -1 : int.Parse( sInstructionIndex );
			NotifyPropertyChanged( "InstructionIndex" );
		}

		private void NotifyPropertyChanged( string asPropertyName ) {
			if (PropertyChanged != null) {
				PropertyChanged( this, new PropertyChangedEventArgs( asPropertyName ) );
			}
		}

		private bool bisRequestedCall = false;
		private string sfunctionName = "";
		private string sscriptName = "";
		private string sformName = "";
		private string sformattedFunction = "";
		private string sfileName = "";
		/// <summary>
		/// -1 in the numeric fields marks a value that was never parsed.
		/// </summary>
		private int ilineNumber = -1;
		private int iinstructionPointer = -1;
		private int iinstructionIndex = -1;
		private ObservableCollection<FrameVariable> variablesA = new ObservableCollection<FrameVariable>();
	}


	/// <summary>
	/// Represents a Papyrus variable on a frame
	/// </summary>
	public class FrameVariable : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;


		public FrameVariable() {
		}

		public string Name {
			get { return sname; }
		}

		public string Value {
			get { return svalue; }
		}


		/// <summary>
		/// Parse the variable from the stack dump file.  Returns false if parsing fails.
		/// </summary>
		public bool Read( LogFileReader aReader ) {
			// Variable lines share the frame's three-tab indent. "\t\t\t[x]: 5" gives Name "x" and
			// Value "5". The name comes from the first bracket pair, and the value runs from the
			// first "]: " to the end of the line.
			string sLine = aReader.PeekLine();
			if (!string.IsNullOrEmpty( sLine ) && sLine.StartsWith( "\t\t\t" )) {
				aReader.PopLine();

				sname = StackParseUtilities.GetTextBetween( sLine, "[", "]" );
				svalue = StackParseUtilities.GetTextBetween( sLine, "]: ", "" );

				NotifyPropertyChanged( "Name" );
				NotifyPropertyChanged( "Value" );

				return true;
			}
			return false;
		}

		private void NotifyPropertyChanged( string asPropertyName ) {
			if (PropertyChanged != null) {
				PropertyChanged( this, new PropertyChangedEventArgs( asPropertyName ) );
			}
		}

		private string sname = "";
		private string svalue = "";
	}


	/// <summary>
	/// Wraps a StreamReader with a one-line lookahead buffer, so parsers can peek at a line to
	/// decide whether it is theirs before popping it.
	/// </summary>
	public class LogFileReader : IDisposable {
		public LogFileReader( string asFilename ) {
			reader = new StreamReader( asFilename );
			sfilename = asFilename;
		}

		public bool EndOfStream {
			get {
				// The reader counts as ended only when no buffered line remains. A buffered null
				// counts as nothing buffered.
				return (!bhaveSavedLine || (ssavedLine == null)) && reader.EndOfStream;
			}
		}

		public int CurrentLineNum {
			get { return icurrentLine; }
		}

		public string Filename {
			get { return sfilename; }
		}


		/// <summary>
		/// This path passes false, so only an explicit Dispose call releases the StreamReader.
		/// </summary>
		~LogFileReader( ) {
			Dispose( false );
		}

		public void Dispose() {
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		private void Dispose( bool abSafeToDisposeManaged ) {
			if (abSafeToDisposeManaged) {
				reader.Dispose();
			}
		}


		/// <summary>
		/// Returns the buffered line if there is one, so a peek followed by a pop yields the same
		/// line exactly once.
		/// </summary>
		public string PopLine() {
			if (bhaveSavedLine) {
				bhaveSavedLine = false;
				return ssavedLine;
			}

			return ReadTrimmedLine();
		}

		/// <summary>
		/// Repeated peeks return the same buffered line without reading further.
		/// </summary>
		public string PeekLine() {
			if (!bhaveSavedLine) {
				ssavedLine = ReadTrimmedLine();
				bhaveSavedLine = true;
			}

			return ssavedLine;
		}

		/// <summary>
		/// Drops everything through the first ']' plus the one character after it, so "[x] abc"
		/// becomes "abc". Null and empty lines pass through unchanged.
		/// </summary>
		private string ReadTrimmedLine() {
			string sLine = reader.ReadLine();
			// Counts every physical read, including peeks and the final null, so CurrentLineNum
			// can point at a line that was only peeked.
			icurrentLine++;
			if (!string.IsNullOrEmpty( sLine )) {
				int iFirstCloseIndex = sLine.IndexOf( ']' );
				if (iFirstCloseIndex != -1) {
					sLine = sLine.Substring( Math.Min( iFirstCloseIndex + 2, sLine.Length ) );
				}
			}
			return sLine;
		}

		private StreamReader reader;
		private bool bhaveSavedLine = false;
		private string ssavedLine = "";

		private string sfilename;
		private int icurrentLine = 0;
	}


	/// <summary>
	/// Represents a problem during log parsing or loading
	/// </summary>
	class LogParseException : Exception {
		/// <summary>
		/// Has no reader, so LineNumber is -1 and HasLineInformation is false. Exceptions thrown
		/// from GetTextBetween and the Parse helpers take this path.
		/// </summary>
		public LogParseException( string asMessage ) : base( asMessage ) {
			sfilename = "<unknown>";
			ilineNumber = -1;
		}
		public LogParseException( string asMessage, LogFileReader aReader ) : base( asMessage ) {
			// Records the reader's count of physical reads at the time of the throw.
			ilineNumber = aReader.CurrentLineNum;
			sfilename = aReader.Filename;
		}

		public bool HasLineInformation {
			get { return (ilineNumber != -1); }
		}

		public int LineNumber {
			get { return ilineNumber; }
		}

		public string Filename {
			get { return sfilename; }
		}

		public string GetFormattedMessage() {
			// Formats even without line information, which gives "<unknown> (-1):" followed by the
			// message.
			return string.Format( "{0} ({1}):\n{2}", sfilename, ilineNumber, Message );
		}

		private string sfilename;
		private int ilineNumber;
	}


	/// <summary>
	/// Pairs an owner form name with the stacks that have at least one frame on that form, and
	/// gives those stacks an ID-sorted view of their own.
	/// </summary>
	class ObjectUseInfo {
		public ObjectUseInfo( string asName, ObservableCollection<StackDump> aStacks ) {
			sname = asName;
			stacksA = aStacks;

			// Each owner gets its own collection, so this default view is separate from LogDump's
			// stack view.
			stacksView = (ListCollectionView)CollectionViewSource.GetDefaultView( stacksA );
			stacksView.CustomSort = new StackIDComparer();
		}

		public string Name {
			get { return sname; }
		}

		public ObservableCollection<StackDump> Stacks {
			get { return stacksA; }
		}

		public ICollectionView StacksView {
			get { return stacksView; }
		}

		public void HideRequestedCalls( bool abHide ) {
			if (abHide) {
				// Keeps only stacks whose root (last) frame is not a requested call. Setting
				// Filter to null restores all stacks.
				stacksView.Filter =
					stack => {
						return !((StackDump)stack).RootFrame.IsRequestedCall;
					};
			} else {
				stacksView.Filter = null;
			}
			
			stacksView.Refresh();
		}

		private readonly string sname;
		private ObservableCollection<StackDump> stacksA;
		private ListCollectionView stacksView;
	}


	/// <summary>
	/// Represents a single stack in a stack dump
	/// </summary>
	public class StackDump : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;


		public StackDump() {
		}

		public int ID {
			get { return iid; }
		}

		public int PageCount {
			get { return ipageCount; }
		}

		public string State {
			get { return sstate; }
		}

		public string FreezeState {
			get { return sfreezeState; }
		}

		public string Type {
			get { return stype; }
		}

		public string ReturnRegister {
			get { return sreturnRegister; }
		}

		public bool HasCallback {
			get { return bhasCallback; }
		}

		public bool HasUnbindObject {
			get { return bhasUnbindObject; }
		}

		public ObservableCollection<FrameDump> Frames {
			get { return framesA; }
		}

		public FrameDump RootFrame {
			// The last frame read is treated as the root. A stack with no frames returns null, and
			// the Root* name properties then return "<unknown>".
			get { return (framesA.Count > 0) ? framesA[framesA.Count - 1] : null; }
		}

		public string RootFunctionName {
			get {
				FrameDump frame = RootFrame;
				return (frame != null) ? frame.FunctionName : "<unknown>";
			}
		}

		public string RootScriptName {
			get {
				FrameDump frame = RootFrame;
				return (frame != null) ? frame.ScriptName : "<unknown>";
			}
		}

		public string RootFormName {
			get {
				FrameDump frame = RootFrame;
				return (frame != null) ? frame.FormName : "<unknown>";
			}
		}


		/// <summary>
		/// Read in a stack and all of its frames, throws if something cannot be parsed.
		/// </summary>
		public void Read( LogFileReader aReader ) {
			// Each Parse step pops exactly one line in this fixed order, and each throws
			// LogParseException on a null or empty line. Reordering the steps would misalign every
			// field that follows.
			ParseStackID( aReader.PopLine() );
			ParsePageCount( aReader.PopLine() );
			ParseState( aReader.PopLine() );
			ParseType( aReader.PopLine() );
			ParseReturnRegister( aReader.PopLine() );
			ParseHasCallback( aReader.PopLine() );
			ParseHasUnbindObject( aReader.PopLine() );

			// The column header line is skipped without checking it.
			aReader.PopLine();		// Header: Frame: Function - Source Line

			framesA.Clear();
			bool bReadFrame = true;
			while (bReadFrame) {
				FrameDump frame = new FrameDump();
				bReadFrame = frame.Read( aReader );
				if (bReadFrame) {
					framesA.Add( frame );
				}
			}
		}


		private void ParseStackID( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Failed to read stack ID" );
			}

			// "Dumping stack 42:" yields " 42", which int.Parse reads as 42.
			iid = int.Parse( StackParseUtilities.GetTextBetween( asLine, "Dumping stack", ":" ) );
			NotifyPropertyChanged( "ID" );
		}

		private void ParsePageCount( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Failed to read stack page count" );
			}

			ipageCount = int.Parse( StackParseUtilities.GetTextBetween( asLine, "Page count:", ")" ) );
			NotifyPropertyChanged( "PageCount" );
		}

		private void ParseState( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Failed to read stack state" );
			}

			// For a line like "State: Running (Freeze state: Freezing)", State is "Running" and
			// FreezeState is "Freezing". Both markers are required.
			sstate = StackParseUtilities.GetTextBetween( asLine, "State: ", " (" );
			sfreezeState = StackParseUtilities.GetTextBetween( asLine, "Freeze state: ", ")" );
			NotifyPropertyChanged( "State" );
			NotifyPropertyChanged( "FreezeState" );
		}

		private void ParseType( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Failed to read stack type" );
			}

			stype = StackParseUtilities.GetTextBetween( asLine, "Type: ", "" );
			NotifyPropertyChanged( "Type" );
		}

		private void ParseReturnRegister( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Failed to read stack return register" );
			}

			sreturnRegister = StackParseUtilities.GetTextBetween( asLine, "Return register: ", "" );
			NotifyPropertyChanged( "ReturnRegister" );
		}

		private void ParseHasCallback( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Failed to read stack callback" );
			}

			string sHasCallback = StackParseUtilities.GetTextBetween( asLine, "Has stack callback: ", "" );
			// Only the exact text "Yes" counts as true; any other value gives false.
			bhasCallback = (sHasCallback == "Yes");
			NotifyPropertyChanged( "HasCallback" );
		}

		private void ParseHasUnbindObject( string asLine ) {
			if (string.IsNullOrEmpty( asLine )) {
				throw new LogParseException( "Failed to read stack unbind object" );
			}

			string sHasUnbindObject = StackParseUtilities.GetTextBetween( asLine, "Has unbind object: ", "" );
			bhasUnbindObject = (sHasUnbindObject == "Yes");
			NotifyPropertyChanged( "HasUnbindObject" );
		}

		private void NotifyPropertyChanged( string asPropertyName ) {
			if (PropertyChanged != null) {
				PropertyChanged( this, new PropertyChangedEventArgs( asPropertyName ) );
			}
		}

		private int iid = -1;
		private int ipageCount = 0;
		private string sstate = "";
		private string sfreezeState = "";
		private string stype = "";
		private string sreturnRegister = "";
		private bool bhasCallback = false;
		private bool bhasUnbindObject = false;
		private ObservableCollection<FrameDump> framesA = new ObservableCollection<FrameDump>();
	}


	public class StackIDComparer : IComparer {
		public int Compare( object aObj1, object aObj2 ) {
			// Orders stacks by ascending ID using the sign of the difference.
			return ((StackDump)aObj1).ID - ((StackDump)aObj2).ID;
		}
	}


	class StackParseUtilities {
		public enum ParseMode {
			ElementOptional,		// if prefix and suffix are missing, returns empty.  if suffix is missing, returns prefix...(end of line)
			SuffixOptional,			// if prefix is missing, throws.  if suffix is missing, returns prefix...(end of line)
			SuffixRequired			// if prefix is missing, throws.  if suffix is missing, throws.
		}

		public static string GetTextBetween( string asLine, string asPrefix, string asSuffix ) {
			// Defaults to SuffixRequired, so a missing prefix or suffix throws.
			return GetTextBetween( asLine, asPrefix, asSuffix, ParseMode.SuffixRequired );
		}

		public static string GetTextBetween( string asLine, string asPrefix, string asSuffix, ParseMode aeParseMode ) {
			// An empty prefix starts the text at 0. An empty suffix ends it at the line length, so
			// it can never be missing.
			int indexOf_Prefix = ( asPrefix.Length == 0 ) ? 0 : asLine.IndexOf( asPrefix );
			int indexStart = ( indexOf_Prefix == -1 ) ? -1 : indexOf_Prefix + asPrefix.Length;

			// The suffix is searched from after the prefix, so "a.b.c" with "." and "." yields
			// "b", and GetTextBetween("a[b]c", "[", "]") yields "b".
			int indexOf_Suffix = ( asSuffix.Length == 0 ) ? asLine.Length : asLine.IndexOf( asSuffix, ( indexStart == -1 ) ? 0 : indexStart );

			const int kMissing = -1;

			// ElementOptional returns empty only when both markers are missing. A missing prefix
			// with a found suffix still falls through to the throw below.
			if ( indexStart == kMissing && indexOf_Suffix == kMissing && aeParseMode == ParseMode.ElementOptional ) {
				return "";
			}

			if ( indexStart == kMissing ) {
				throw new LogParseException( string.Format( "Expected data in the format \"{0}<data>{1}\" but got \"{2}\"", asPrefix, asSuffix, asLine ) );
			}

			if ( indexOf_Suffix == kMissing ) {
				if ( aeParseMode == ParseMode.SuffixRequired ) {
					throw new LogParseException( string.Format( "Expected data in the format \"{0}<data>{1}\" but got \"{2}\"", asPrefix, asSuffix, asLine ) );
				} else {
					indexOf_Suffix = asLine.Length;
				}
			}

			return asLine.Substring( indexStart, indexOf_Suffix - indexStart );
		}
	}


	public partial class StackDetailsControl : UserControl {
		public StackDetailsControl() {
			InitializeComponent();
		}
	}


	public partial class App : Application {
	}


	/// <summary>
	/// Maps an item count to a visibility: zero gives Collapsed and anything else gives Visible.
	/// HideIfItems swaps the two, for placeholders shown only when a list is empty.
	/// </summary>
	public class CountToVisibilityConverter : IValueConverter {
		public bool HideIfItems { get; set; }

		public object Convert( object aValue, Type aTargetType, object aParameter, CultureInfo aCulture ) {
			int itemsCount = (int)aValue;
			if (HideIfItems) {
				return ( itemsCount == 0 ) ? Visibility.Visible : Visibility.Collapsed;
			}

			return ( itemsCount == 0 ) ? Visibility.Collapsed : Visibility.Visible;
		}

		/// <summary>
		/// Only one-way conversion is supported; converting back yields null.
		/// </summary>
		public object ConvertBack( object aValue, Type aTargetType, object aParameter, CultureInfo aCulture ) {
			return null;
		}
	}


	/// <summary>
	/// Represents a dump of stacks from a Skyrim stack dump log
	/// </summary>
	public class LogDump : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;


		public LogDump( int aiIndex ) {
			iindex = aiIndex;

			// Both views are the default views of this instance's own collections. Stacks start in
			// ID order, and owners start with the most stacks first.
			stacksView = (ListCollectionView)CollectionViewSource.GetDefaultView( stacksA );
			stacksView.CustomSort = new StackIDComparer();

			objectsView = (ListCollectionView)CollectionViewSource.GetDefaultView( objectsA );
			objectsView.CustomSort = new UseInfoComparer();

			SelectedGrouping = 0;
		}

		public string DisplayString { get { return sdisplayString; } }

		public int SelectedGrouping { get; set; }

		public ObservableCollection<StackDump> Stacks {
			get { return stacksA; }
		}

		public ICollectionView StacksView {
			get { return stacksView; }
		}

		public ICollectionView ObjectsView {
			get { return objectsView; }
		}

		/// <summary>
		/// Stacks follow one another until an empty or null line or "VM is thawing...". That line
		/// is left peeked, not consumed.
		/// </summary>
		public void Read( LogFileReader aReader ) {
			stacksA.Clear();
			bool bFinished = false;
			while (!bFinished) {
				string sLine = aReader.PeekLine();
				if (!string.IsNullOrEmpty( sLine ) && sLine != "VM is thawing...") {
					StackDump stack = new StackDump();
					stack.Read( aReader );
					stacksA.Add( stack );
				} else {
					bFinished = true;
				}
			}

			// The owner index is rebuilt only after all stacks are read. The new ObjectUseInfo
			// entries start unfiltered, so an earlier HideRequestedCalls setting does not carry
			// over.
			ProcessDumpInformation();
		}

		public void GroupDumps( string asPropertyName ) {
			groupCounts.Clear();
			PropertyInfo property = typeof(StackDump).GetProperty( asPropertyName );
			foreach (StackDump stack in stacksA) {
				// Values are compared through ToString, so with State values Running, Running and
				// Waiting the counts become {Running: 2, Waiting: 1}.
				string sPropertyValue = property.GetValue( stack, null ).ToString();
				if (groupCounts.ContainsKey( sPropertyValue )) {
					++groupCounts[sPropertyValue];
				} else {
					groupCounts.Add( sPropertyValue, 1 );
				}
			}

			// The comparer holds this same dictionary instance, so the counts filled above decide
			// its order: the two Running stacks sort before the Waiting one.
			stacksView.CustomSort = new DumpGroupComparer( groupCounts, asPropertyName );
			stacksView.GroupDescriptions.Clear();
			stacksView.GroupDescriptions.Add( new PropertyGroupDescription( asPropertyName ) );
			stacksView.Refresh();
		}

		public void UngroupDumps() {
			groupCounts.Clear();
			// Restores plain ascending ID order with no groups.
			stacksView.CustomSort = new StackIDComparer();
			stacksView.GroupDescriptions.Clear();
			stacksView.Refresh();
		}

		public void HideRequestedCalls( bool abHide ) {
			// Applies only to the per-owner views; stacksView is never filtered.
			foreach (ObjectUseInfo info in objectsA) {
				info.HideRequestedCalls( abHide );
			}
		}

		private void ProcessDumpInformation() {
			sdisplayString = string.Format( "{0} - Stack count: {1}", iindex, stacksA.Count ); 
			NotifyPropertyChanged( "DisplayString" );

			// process stack dumps
			Dictionary<string,ObservableCollection<StackDump>> scriptOwnersToStacks = new Dictionary<string,ObservableCollection<StackDump>>();
			foreach (StackDump stack in stacksA) {
				foreach (FrameDump frame in stack.Frames) {
					// A stack whose frames have owners A, A and B is listed once under A and once
					// under B.
					string sOwner = frame.FormName;
					if (scriptOwnersToStacks.ContainsKey( sOwner )) {
						ObservableCollection<StackDump> stacks = scriptOwnersToStacks[sOwner];
						// Duplicates are detected by stack ID, not by reference.
						if (!stacks.Any( oldStack => oldStack.ID == stack.ID )) {
							stacks.Add( stack );
						}
					} else {
						ObservableCollection<StackDump> stacks = new ObservableCollection<StackDump>();
						stacks.Add( stack );
						scriptOwnersToStacks.Add( sOwner, stacks );
					}
				}
			}

			objectsA.Clear();
			foreach (KeyValuePair<string,ObservableCollection<StackDump>> pair in scriptOwnersToStacks) {
				objectsA.Add( new ObjectUseInfo( pair.Key, pair.Value ) );
			}
		}

		private void NotifyPropertyChanged( string asPropertyName ) {
			if (PropertyChanged != null) {
				PropertyChanged( this, new PropertyChangedEventArgs( asPropertyName ) );
			}
		}

		private class UseInfoComparer : IComparer {
			public int Compare( object aObj1, object aObj2 ) {
				ObjectUseInfo info1 = (ObjectUseInfo)aObj1;
				ObjectUseInfo info2 = (ObjectUseInfo)aObj2;

				// Owners with more stacks come first (3 before 1); equal counts fall back to
				// ascending name order.
				int iDiff = info2.Stacks.Count - info1.Stacks.Count;
				if (iDiff == 0) {
					iDiff = string.Compare( info1.Name, info2.Name );
				}

				return iDiff;
			}
		}

		private class DumpGroupComparer : IComparer {
			public DumpGroupComparer( Dictionary<string,int> aGroupCounts, string asPropertyName ) {
				groupCounts = aGroupCounts;
				property = typeof(StackDump).GetProperty( asPropertyName );
			}

			public int Compare( object aObj1, object aObj2 ) {
				string sPropertyValue1 = GetPropertyValue( aObj1 );
				string sPropertyValue2 = GetPropertyValue( aObj2 );

				// Larger groups sort first. Ties compare the value strings, which keeps stacks
				// with equal values next to each other for PropertyGroupDescription to group.
				int iDiff = GetValue( sPropertyValue2 ) - GetValue( sPropertyValue1 );
				return ( iDiff == 0 ) ? string.Compare( sPropertyValue1, sPropertyValue2 ) : iDiff;
			}

			private int GetValue( string spropertyValue ) {
				// A value that is not in the counts ranks as a group of size 0.
				return ( groupCounts.ContainsKey( spropertyValue ) ) ? groupCounts[spropertyValue] : 0;
			}

			private string GetPropertyValue( object aObj ) {
				return property.GetValue( aObj, null ).ToString();
			}

			private Dictionary<string,int> groupCounts;
			private PropertyInfo property;
		}

		private readonly int iindex;
		private string sdisplayString;

		private ObservableCollection<StackDump> stacksA = new ObservableCollection<StackDump>();
		private ObservableCollection<ObjectUseInfo> objectsA = new ObservableCollection<ObjectUseInfo>();

		/// <summary>
		/// Holds the counts from the last GroupDumps, shared by reference with the active
		/// DumpGroupComparer.
		/// </summary>
		private Dictionary<string,int> groupCounts = new Dictionary<string,int>();

		private ListCollectionView stacksView;
		private ListCollectionView objectsView;
	}
}
