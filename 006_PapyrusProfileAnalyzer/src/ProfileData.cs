/*
 * Combines entries from all loaded logs into one time-ordered list, then derives call trees and
 * per-function statistics from it, both as recorded and with paused engine time removed.
 * RebuildEntriesList runs the whole pipeline in order: merge entries and pause ranges, merge queue
 * pushes and pops with their pushes, rebuild calls per stack, group calls by function name, and
 * refill the shown function list. TrimPauses only switches which of the two precomputed function
 * lists fills the sorted view, so toggling it needs no rebuild. Entries and EntriesView are
 * replaced on every rebuild and announced through PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace PapyrusProfileAnalyzer {
	public class ProfileData : INotifyPropertyChanged {
		private ObservableCollection<ProfileEntry> profileEntriesA = new ObservableCollection<ProfileEntry>();
		private CollectedPauseRanges mergedPauseRanges = new CollectedPauseRanges();
		private ObservableCollection<ProfileCall> profileCallsA = new ObservableCollection<ProfileCall>();
		/// <summary>
		/// Holds pause-free clones of profileCallsA, in the same order.
		/// </summary>
		private ObservableCollection<ProfileCall> trimmedCalls = new ObservableCollection<ProfileCall>();
		private List<ProfileFunction> profileFunctions = new List<ProfileFunction>();
		private List<ProfileFunction> trimmedFunctions = new List<ProfileFunction>();
		/// <summary>
		/// Refilled from either profileFunctions or trimmedFunctions. Its view sorts by total time,
		/// descending, until SortFunctionView replaces that sort.
		/// </summary>
		private ObservableCollection<ProfileFunction> currentFunctions = new ObservableCollection<ProfileFunction>();
		public event PropertyChangedEventHandler PropertyChanged;

		private ListCollectionView profileEntriesView;
		private bool viewingTrimmed = false;
		private ListCollectionView currentFunctionsView;

		public ProfileData() {
			this.profileEntriesView = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView( this.profileEntriesA );
			this.currentFunctionsView = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView( this.currentFunctions );
			this.currentFunctionsView.SortDescriptions.Add( new SortDescription( "TotalTimeMS", ListSortDirection.Descending ) );
		}

		public ObservableCollection<ProfileEntry> Entries => profileEntriesA;
		public ICollectionView EntriesView => profileEntriesView;
		public ObservableCollection<ProfileCall> Calls => profileCallsA;
		public ObservableCollection<ProfileFunction> Functions => currentFunctions;
		public ICollectionView FunctionsView => currentFunctionsView;

		public bool TrimPauses {
			get { return viewingTrimmed; }
			set { viewingTrimmed = value; this.RefreshFunctionView(); }
		}

		public void RebuildEntriesList( IEnumerable<ProfileLog> aLogsA ) {
			List<ProfileEntry> lNewList = new List<ProfileEntry>();

			// Combine into the single collection
			mergedPauseRanges.ClearAll(); // Make sure there are no longer any pause ranges
			foreach( ProfileLog lCurLog in aLogsA ) {
				// Merge only works if we already have at least one entry
				if( lNewList.Count == 0 ) {
					lNewList.AddRange( lCurLog.Entries );
				} else {
					MergeEntries( lNewList, lCurLog.Entries );
				}

				// Merge any pause ranges from this log
				mergedPauseRanges.MergeItems( lCurLog.PauseRanges );
			}

			// Runs once after every log's ranges are merged, and before UpdateCallInformation
			// clones calls against these ranges.
			mergedPauseRanges.UpdateCachedData();

			if( lNewList.Count > 0 ) {
				// The start time is that of the first merged entry, or 0 when no log has entries.
				mergedPauseRanges.LogStartTimeMS = lNewList[0].TimeMS;
			} else {
				mergedPauseRanges.LogStartTimeMS = 0f;
			}

			// Make sure we can generate a list of the time between calls
			CleanupEntries( lNewList );

			// Update collection
			profileEntriesA = new ObservableCollection<ProfileEntry>( lNewList );
			// A new collection and default view replace the old ones, so bindings must re-read
			// both properties. The functions view, by contrast, is kept and refilled.
			profileEntriesView = (ListCollectionView)CollectionViewSource.GetDefaultView( profileEntriesA );
			this.NotifyPropertyChanged( "Entries" );
			this.NotifyPropertyChanged( "EntriesView" );

			// The order matters: calls need the cleaned entries and merged pauses, and function
			// statistics need both call lists.
			UpdateCallInformation();
			UpdateFunctionInformation( this.profileCallsA, this.profileFunctions ); // Filter list
			UpdateFunctionInformation( this.trimmedCalls, this.trimmedFunctions );

			// Update shown set of functions
			this.RefreshFunctionView();
		}

		/// <summary>
		/// Pop entries search backward and other types search forward for the nearest entry that
		/// IsTargetPair accepts. Returns null if none matches, and throws if the source is not in
		/// the current list.
		/// </summary>
		public ProfileEntry GetEntryPair( ProfileEntry aSourceEntry ) {
			int lSourceIndex = profileEntriesA.IndexOf( aSourceEntry );
			if( lSourceIndex >= 0 ) {
				if( aSourceEntry.Type == ProfileEntry.EntryType.Pop ) {
					for( int i = lSourceIndex - 1; i >= 0; i-- ) {
						if( aSourceEntry.IsTargetPair( profileEntriesA[i] ) ) {
							return profileEntriesA[i];
						}
					}
					return null;
				} else {
					for( int i = lSourceIndex + 1; i < profileEntriesA.Count; i++ ) {
						if( aSourceEntry.IsTargetPair( profileEntriesA[i] ) ) {
							return profileEntriesA[i];
						}
					}
					return null;
				}
			} else {
				throw new ArgumentException( "Source entry is not in the profile entry list" );
			}
		}

		public ProfileCall GetCallForEntry( ProfileEntry aSourceEntry ) {
			// Linear search over all closed calls that returns the first call containing the
			// entry, or null.
			foreach( ProfileCall lCur in this.profileCallsA ) {
				if( lCur.ContainsEntry( aSourceEntry ) ) {
					return lCur;
				}
			}
			return null;
		}

		public void SortFunctionView( string asPropertyName, ListSortDirection aeDirection ) {
			// Replaces any previous sort, including the default total-time sort.
			this.currentFunctionsView.SortDescriptions.Clear();
			this.currentFunctionsView.SortDescriptions.Add( new SortDescription( asPropertyName, aeDirection ) );
			this.currentFunctionsView.Refresh();
		}


		/// <summary>
		/// Merges entries from one list into another - adds or sets duplicates as duplicate entries
		/// </summary>
		private void MergeEntries( List<ProfileEntry> aOutList, IEnumerable<ProfileEntry> aDataToMerge ) {
			// Works like the merge step of a merge sort. Each incoming entry is skipped if
			// IsDuplicate matches the entry at the cursor, inserted before the first existing
			// entry with a later time, or appended once the cursor passes the end. For example,
			// existing times 1, 3, 5 and new times 2, 6 give 1, 2, 3, 5, 6. An incoming entry with
			// a time equal to an existing one lands after it.
			int lCurLogIndex = 0; // The stuff in aOutList is assumed to be sorted
			foreach( var lCurEntry in aDataToMerge ) {
				bool lAdded = false;
				while( !lAdded ) { // When at end of list, loop one more time to insert there
					if( lCurLogIndex >= aOutList.Count ) {
						lAdded = true;
						aOutList.Add( lCurEntry );
					} else {
						ProfileEntry lOtherEntry = aOutList[lCurLogIndex];
						if( lOtherEntry.IsDuplicate( lCurEntry ) ) {
							lAdded = true; // Added with IsDuplicate
							lCurLogIndex++;
						} else if( lCurEntry.TimeMS < lOtherEntry.TimeMS ) {
							aOutList.Insert( lCurLogIndex, lCurEntry );
							lAdded = true;
							lCurLogIndex++;
						} else {
							lCurLogIndex++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Goes through the sorted list of entries and merges queue push and pop entries with their matching push entries
		/// 
		/// This uses modified entries that contain more data, so they're kept as the same type
		/// </summary>
		private void CleanupEntries( List<ProfileEntry> aOutList ) {
			// A queue push takes the next push after it with the same stack ID and frame; a pop
			// takes the nearest push before it. Either one is replaced by the result of
			// MergeWithPush, and entries with no match stay unchanged.
			for( int i = 0; i < aOutList.Count; i++ ) {
				ProfileEntry curEntry = aOutList[i];
				if( curEntry.Type == ProfileEntry.EntryType.QueuePush ) {
					// Scan down for a matching push, and update this queue push if found.
					for( int n = i + 1; n < aOutList.Count; n++ ) {
						ProfileEntry lOtherEntry = aOutList[n];
						if( lOtherEntry.Type == ProfileEntry.EntryType.Push && lOtherEntry.StackID == curEntry.StackID && lOtherEntry.StackFrame == curEntry.StackFrame ) {
							aOutList[i] = curEntry.MergeWithPush( lOtherEntry );
							break;
						}
					}
				} else if( curEntry.Type == ProfileEntry.EntryType.Pop ) {
					// Scan up for a matching push, and update this pop if found.
					for( int n = i - 1; n >= 0; n-- ) {
						ProfileEntry lOtherEntry = aOutList[n];
						if( lOtherEntry.Type == ProfileEntry.EntryType.Push && lOtherEntry.StackID == curEntry.StackID && lOtherEntry.StackFrame == curEntry.StackFrame ) {
							aOutList[i] = curEntry.MergeWithPush( lOtherEntry );
							break;
						}
					}
				}
			}
		}
		
		private void UpdateCallInformation() {
			profileCallsA.Clear();

			// To keep track of the unclosed ones at the end of the log, using the stack ID.
			Dictionary<int, Stack<ProfileCall>> lOpenCallsDict = new Dictionary<int, Stack<ProfileCall>>();

			foreach( ProfileEntry curEntry in profileEntriesA ) {
				Stack<ProfileCall> lOpenCallsStack = null;
				if( !lOpenCallsDict.ContainsKey( curEntry.StackID ) ) {
					lOpenCallsStack = new Stack<ProfileCall>();
					lOpenCallsDict.Add( curEntry.StackID, lOpenCallsStack );
				} else {
					lOpenCallsStack = lOpenCallsDict[curEntry.StackID];
				}

				// Try to find the object in the top stack entry - mispairings are signs of different errors
				ProfileCall lFoundOpenCall = (lOpenCallsStack.Count > 0) ? lOpenCallsStack.Peek() : null;
				// -1 means no call is open on this stack yet. For example, an empty stack and an
				// entry at frame 2 create calls at depths 0, 1 and 2, each a child of the one
				// before, leaving depth 2 on top.
				int lCurCallDepth = (lFoundOpenCall != null) ? lFoundOpenCall.Depth : -1;
				while( lCurCallDepth < curEntry.StackFrame ) {
					lCurCallDepth++;
					ProfileCall lNewCall = new ProfileCall( lCurCallDepth );
					
					// Don't add the first one to a list, but add the rest
					if( lFoundOpenCall != null ) {
						lFoundOpenCall.ChildCalls.Add( lNewCall );
					}
					lFoundOpenCall = lNewCall;
					lOpenCallsStack.Push( lFoundOpenCall );
				}
				// Calls deeper than the entry's frame are finished and moved to profileCallsA,
				// children before their parents.
				while( lCurCallDepth > curEntry.StackFrame ) {
					// Pop off closed calls until we find the current open one, if anything disappeared will be picked up at the end of the log
					profileCallsA.Add( lOpenCallsStack.Pop() );
					lFoundOpenCall = lOpenCallsStack.Peek();
					lCurCallDepth = lFoundOpenCall.Depth;
				}

				// False means the entry cannot belong to the top call. That call is closed and a
				// new one is started at the same depth, under the same parent.
				if( !lFoundOpenCall.AddEntry( curEntry ) ) {
					// If the entry wouldn't add correctly to a call, close the current one and open a new one at the same depth
					lFoundOpenCall = new ProfileCall( curEntry.StackFrame );
					lFoundOpenCall.AddEntry( curEntry );
					profileCallsA.Add( lOpenCallsStack.Pop() );
					if( lOpenCallsStack.Count > 0 ) {
						lOpenCallsStack.Peek().ChildCalls.Add( lFoundOpenCall );
					}
					lOpenCallsStack.Push( lFoundOpenCall );
				}
			}
			// Calls still open at the end of the log are flushed as well, so every call created
			// ends up in profileCallsA, children included, alongside the roots.
			foreach( var lOpen in lOpenCallsDict ) {
				while( lOpen.Value.Count > 0 ) {
					profileCallsA.Add( lOpen.Value.Pop() );
				}
			}

			// Finally, clone all of the calls into the trimmed version
			this.trimmedCalls.Clear();
			// Every call in the list is cloned against the merged pause ranges.
			foreach( ProfileCall lCall in this.profileCallsA ) {
				this.trimmedCalls.Add( lCall.CloneWithPausesRemoved( this.mergedPauseRanges ) );
			}
		}

		private static void UpdateFunctionInformation( ObservableCollection<ProfileCall> aCallList, List<ProfileFunction> aFunctionList ) {
			aFunctionList.Clear();

			// Use a dictionary to lookup function names (lower case names) and reference the list to update it
			Dictionary<string, ProfileFunction> lSortDictionary = new Dictionary<string, ProfileFunction>();
			// Calls are grouped by full function name, ignoring case. The first spelling seen
			// names the group, and groups keep the order in which they first appear.
			foreach( ProfileCall lCall in aCallList ) {
				string lLowerFullName = lCall.FullFunctionName.ToLowerInvariant();
				ProfileFunction lFunction = null;
				if( lSortDictionary.ContainsKey( lLowerFullName ) ) {
					lFunction = lSortDictionary[lLowerFullName];
				} else {
					lFunction = new ProfileFunction( lCall.FullFunctionName ); // full name only for naming, so whatever.
					lSortDictionary.Add( lLowerFullName, lFunction );
					aFunctionList.Add( lFunction );
				}
				lFunction.AddCall( lCall );
			}

			// Now we can do processing
			foreach( ProfileFunction lFunction in aFunctionList ) {
				lFunction.UpdateData();
			}
		}
		private void RefreshFunctionView() {
			currentFunctions.Clear();
			// Only copies references from the precomputed list; nothing is recalculated here.
			if( this.viewingTrimmed ) {
				foreach( var curFunc in this.trimmedFunctions ) {
					currentFunctions.Add( curFunc );
				}
			} else {
				foreach( var curFunc in this.profileFunctions ) {
					currentFunctions.Add( curFunc );
				}
			}
			this.currentFunctionsView.Refresh();
		}

		private void NotifyPropertyChanged( string asPropertyName ) {
			if( this.PropertyChanged != null ) {
				this.PropertyChanged( this, new PropertyChangedEventArgs( asPropertyName ) );
			}
		}
	}
}
