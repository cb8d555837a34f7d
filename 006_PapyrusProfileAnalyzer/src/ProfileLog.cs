/*
 * One loaded profile log file: its path, and the entries and pause ranges that Read takes from it
 * through LogFileReader. Read can be called again to re-read the file in place.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PapyrusProfileAnalyzer {
	public class ProfileLog : INotifyPropertyChanged {
		private readonly string sfullPath;
		private List<ProfileEntry> entriesA = new List<ProfileEntry>();
		private CollectedPauseRanges pauseRanges = new CollectedPauseRanges();

		public ProfileLog( string asFullPath ) {
			sfullPath = asFullPath;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public string FullPath => sfullPath;
		public string Filename => System.IO.Path.GetFileName( sfullPath );
		public IEnumerable<ProfileEntry> Entries => entriesA;
		public CollectedPauseRanges PauseRanges => pauseRanges;

		public void Read() {
			List<ProfileEntry> lEntries = new List<ProfileEntry>();
			using( LogFileReader lReader = new LogFileReader( sfullPath ) ) {
				for( ProfileEntry lEntry = lReader.ReadEntry(); lEntry != null; lEntry = lReader.ReadEntry() ) {
					lEntries.Add( lEntry );
				}
				pauseRanges = lReader.PauseRanges;
			}
			entriesA = lEntries;
			PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "Entries" ) );
		}
	}
}
