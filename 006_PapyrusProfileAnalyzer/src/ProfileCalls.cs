/*
 * Models a parsed profile. CollectedPauseRanges turns pause and resume times into sorted ranges
 * and maps a raw timestamp to one with paused time removed. ProfileCall groups the up to four log
 * entries of one VM call (queue push, push, queue pop, pop), derives its total, code, call-queue
 * and return-queue times, and can deep-copy itself with pause-adjusted timestamps. ProfileFunction
 * gathers the calls of one function name and sums and averages those times. Times are in
 * milliseconds, and -1 marks a time that cannot be worked out because an entry is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace PapyrusProfileAnalyzer
{
    /// <summary>
    /// This class tracks the time ranges during which profiling was paused
    /// </summary>
    public class CollectedPauseRanges
    {
        /// <summary>
        /// Marks a range end that is not known: either the pause began before the log started, or
        /// no resume followed it. Range code compares against it exactly.
        /// </summary>
        private const float unavailableTimeC = -1.0f;

        /// <summary>
        /// Used as the adjusted time for anything logged while the log was paused from its start.
        /// It is also the base subtracted from the first resume in that case.
        /// </summary>
        public float LogStartTimeMS { get; set; }

        /// <summary>
        /// A pause at a time already recorded is ignored; a new one marks the cached ranges for
        /// rebuilding.
        /// </summary>
        public void AddPause(float aTimeMS)
        {
            if (this.pauseEvents.Contains(aTimeMS))
            {
                return;
            }

            this.pauseEvents.Add(aTimeMS);
            this.dirty = true;
        }

        /// <summary>
        /// Follows the same duplicate rule as AddPause, for resume times.
        /// </summary>
        public void AddResume(float aTimeMS)
        {
            if (this.resumeEvents.Contains(aTimeMS))
            {
                return;
            }

            this.resumeEvents.Add(aTimeMS);
            this.dirty = true;
        }

        /// <summary>
        /// Union drops times present in both sets, so merging the same data twice adds nothing new.
        /// Ranges are rebuilt on next use.
        /// </summary>
        public void MergeItems(CollectedPauseRanges aOther)
        {
            this.pauseEvents = this.pauseEvents.Union(aOther.pauseEvents).ToList();
            this.resumeEvents = this.resumeEvents.Union(aOther.resumeEvents).ToList();
            this.dirty = true;
        }

        /// <summary>
        /// LogStartTimeMS is left as it is.
        /// </summary>
        public void ClearAll()
        {
            this.pauseEvents.Clear();
            this.resumeEvents.Clear();
            this.ranges.Clear();
            this.dirty = false;
        }

        /// <summary>
        /// Maps a raw time to one with every earlier paused span removed. It walks the ranges in
        /// order and sums their lengths into pauseAdjustment, and a time inside a pause is moved to
        /// that pause's start. Example with ranges (10,15) and (30,40): 50 gives 50-5-10=35; 35
        /// falls in the second pause and gives 30-5=25; 20 gives 20-5=15.
        /// </summary>
        public float AdjustTime(float aTimeMS)
        {
            // Rebuilds the ranges first if pauses or resumes were added since the last build.
            this.UpdateCachedData();
            float pauseAdjustment = 0;
            foreach(var range in this.ranges)
            {
                // Paused from the log start until Item2: earlier times collapse to LogStartTimeMS,
                // and later ones lose the span from log start to the resume. For example, with
                // LogStartTimeMS 2 and range (-1,5), time 3 gives 2, and time 8 carries an
                // adjustment of 3.
                if (range.Item1 == unavailableTimeC)
                {
                    if (aTimeMS < range.Item2)
                    {
                        return this.LogStartTimeMS;
                    }
                    else
                    {
                        pauseAdjustment += range.Item2 - LogStartTimeMS;
                    }
                }
                else if (range.Item2 == unavailableTimeC)
                {
                    // A pause with no resume holds a later time at the pause start, less the pauses
                    // counted before it.
                    return Math.Min(aTimeMS, range.Item1) - pauseAdjustment;
                }
                else if (range.Item1 < aTimeMS)
                {
                    // If this pause ended before the time, its whole length is removed; otherwise
                    // the time falls inside it.
                    if (range.Item2 < aTimeMS)
                    {
                        pauseAdjustment += range.Item2 - range.Item1;
                    }
                    else
                    {
                        return range.Item1 - pauseAdjustment;
                    }
                }
                else
                {
                    // The pause starts at or after the time, so the time is shifted only by the
                    // pauses already passed.
                    return aTimeMS - pauseAdjustment;
                }
            }

            // All pause ranges ended before this time
            return aTimeMS - pauseAdjustment;
        }

        /// <summary>
        /// Turns the pause and resume times into ranges, but only when something changed since the
        /// last build. Resumes with no pauses become one range from log start to the earliest
        /// resume. Pauses with no resumes become one open range from the earliest pause. Otherwise,
        /// ranges are pulled pair by pair until CalculateNextRange returns null.
        /// </summary>
        public void UpdateCachedData()
        {
            if (this.dirty)
            {
                // Sorting is needed because the range walk assumes both lists run in time order.
                this.pauseEvents.Sort();
                this.resumeEvents.Sort();
                this.ranges.Clear();

                // With no events at all, the range list stays empty and AdjustTime returns times
                // unchanged.
                if (this.pauseEvents.Count > 0 || this.resumeEvents.Count > 0)
                {
                    if (this.pauseEvents.Count == 0)
                    {
                        this.ranges.Add(new Tuple<float,float>(unavailableTimeC, this.resumeEvents[0]));
                    }
                    else if(this.resumeEvents.Count == 0)
                    {
                        this.ranges.Add(new Tuple<float,float>(this.pauseEvents[0], unavailableTimeC));
                    }
                    else
                    {
                        int pauseIndex = 0;
                        int resumeIndex = 0;
                        var range = this.CalculateNextRange(ref pauseIndex, ref resumeIndex);
                        while (range != null)
                        {
                            this.ranges.Add(range);
                            range = this.CalculateNextRange(ref pauseIndex, ref resumeIndex);
                        }
                    }
                }

                this.dirty = false;
            }
        }

        /// <summary>
        /// This returns a tuple of <pause time, resume time> where pause time can be
        /// unavailableTimeC indicating that the logging has been paused since the start
        /// of the log.  Similarly resume time can be unavailableTimeC indicating that
        /// the log is still paused and will continue in the future.  Note that even when
        /// pause time is not unavailableTimeC it still might well have been paused at the
        /// time it was logged.
        /// </summary>
        private Tuple<float,float> CalculateNextRange(ref int arNextPauseEvent, ref int arNextResumeEvent)
        {
            // There are no extra events
            if (arNextPauseEvent >= this.pauseEvents.Count && 
                arNextResumeEvent >= this.resumeEvents.Count)
            {
                return null;
            }
            // There are no more pauses, but there are more resumes
            if (arNextPauseEvent >= this.pauseEvents.Count)
            {
                // Resumes left over after the last pause add no range.
                return null;
            }

            // There are no more resumes, so the log stays paused from here on
            if (arNextResumeEvent >= this.resumeEvents.Count)
            {
                Tuple<float,float> dumbRange = new Tuple<float,float>(
                    this.pauseEvents[arNextPauseEvent],
                    unavailableTimeC);
                // Moving the pause index to the end makes the next call return null, which ends
                // the walk.
                arNextPauseEvent = this.pauseEvents.Count;
                return dumbRange;
            }

            // A resume comes before any pause, so the log starts off paused and the pause time is indeterminate
            if (this.pauseEvents[arNextPauseEvent] > this.resumeEvents[arNextResumeEvent])
            {
                // Skips every resume that comes before the next pause and reports the last of them
                // as the range end. For example, pauses [10] and resumes [3,5,20] give (-1,5)
                // here, then (10,20) on the next call.
                while (arNextResumeEvent < this.resumeEvents.Count &&
                       this.pauseEvents[arNextPauseEvent] > this.resumeEvents[arNextResumeEvent])
                {
                    arNextResumeEvent++;
                }
                // The loop ran at least once, because this branch is entered only when the current
                // resume precedes the pause, so index minus one is valid.
                return new Tuple<float,float>(
                    unavailableTimeC,
                    this.resumeEvents[arNextResumeEvent-1]);
            }

            // This should be the common case, a normal pair of pause, resume events
            Tuple<float, float> range = new Tuple<float, float>(
                this.pauseEvents[arNextPauseEvent],
                this.resumeEvents[arNextResumeEvent]);
            // Early pause events are ignored
            while (arNextPauseEvent < this.pauseEvents.Count &&
                   this.pauseEvents[arNextPauseEvent] < this.resumeEvents[arNextResumeEvent])
            {
                // Further pauses before this resume are folded into this range, which keeps its
                // earliest pause. For example, pauses [10,12] and resume [15] give one range
                // (10,15).
                arNextPauseEvent++;
            }
            // Each resume closes at most one range.
            arNextResumeEvent++;
            return range;
        }

        /// <summary>
        /// Set by any new event and cleared once the ranges are rebuilt, so AdjustTime does not
        /// re-sort on every call.
        /// </summary>
        bool dirty;
        /// <summary>
        /// Kept free of duplicates by AddPause, AddResume and MergeItems, and sorted only when the
        /// ranges are rebuilt.
        /// </summary>
        List<float> pauseEvents = new List<float>();
        List<float> resumeEvents = new List<float>();
        /// <summary>
        /// Each tuple is (pause, resume) in milliseconds; either side may be unavailableTimeC.
        /// </summary>
        List<Tuple<float,float>> ranges = new List<Tuple<float,float>>();
    }

    /// <summary>
    /// This class tracks all entries related to a specific vm function call
    /// </summary>
    public class ProfileCall : INotifyPropertyChanged
    {
        public ProfileCall(int aiDepth)
        {
            this.idepth = aiDepth;
        }

        public int Depth { get { return this.idepth; } }

        public ProfileEntry QueuePushEntry { get { return this.queuePushEntry; } }
        public ProfileEntry PushEntry { get { return this.pushEntry; } }
        public ProfileEntry QueuePopEntry { get { return this.queuePopEntry; } }
        public ProfileEntry PopEntry { get { return this.popEntry; } }

        /// <summary>
        /// GenerateCallTree reads these in list order and measures the code time between
        /// neighbouring children from that order.
        /// </summary>
        public ObservableCollection<ProfileCall> ChildCalls { get { return this.childCallsA; } }

        public String FullFunctionName { get { return this.sfullFunctionName; } }

        /// <summary>
        /// Formatted with the current culture, so the decimal separator can vary; an incomplete
        /// call shows -1.00ms.
        /// </summary>
        public String TotalTimeDisplay
        {
            get
            {
                return String.Format("{0:0.00}ms", this.GetTotalTime());
            }
        }

        /// <summary>
        /// Stores the entry in the slot for its type if that slot is empty and the entry belongs to
        /// this call, and returns false otherwise. Each slot is filled at most once, so a second
        /// entry of the same type is refused; an empty call accepts any entry.
        /// </summary>
        public bool AddEntry(ProfileEntry aNewEntry)
        {
            if (!this.IsSameCall(aNewEntry))
            {
                return false;
            }

            switch (aNewEntry.Type)
            {
                case ProfileEntry.EntryType.QueuePush:
                    if (this.queuePushEntry != null)
                    {
                        return false;
                    }
                    this.queuePushEntry = aNewEntry;
                    this.NotifyPropertyChanged("QueuePushEntry");
                    break;

                case ProfileEntry.EntryType.Push:
                    if (this.pushEntry != null)
                    {
                        return false;
                    }
                    this.pushEntry = aNewEntry;
                    this.NotifyPropertyChanged("PushEntry");
                    break;

                case ProfileEntry.EntryType.QueuePop:
                    if (this.queuePopEntry != null)
                    {
                        return false;
                    }
                    this.queuePopEntry = aNewEntry;
                    this.NotifyPropertyChanged("QueuePopEntry");
                    break;

                case ProfileEntry.EntryType.Pop:
                    if (this.popEntry != null)
                    {
                        return false;
                    }
                    this.popEntry = aNewEntry;
                    this.NotifyPropertyChanged("PopEntry");
                    break;

                default:
                    // Only the four queue and call entry types are valid here.
                    throw new ArgumentException("Unknown profile entry type");
            }

            // The name is taken from whichever entry was accepted last.
            this.sfullFunctionName = aNewEntry.FullFunctionName;
            this.NotifyPropertyChanged("FullFunctionName");
            return true;
        }

        /// <summary>
        /// Returns true when any stored entry reports itself a duplicate of the given one.
        /// </summary>
        public bool ContainsEntry(ProfileEntry aEntry)
        {
            if (this.queuePushEntry != null &&
                this.queuePushEntry.IsDuplicate(aEntry))
            {
                return true;
            }
            if (this.pushEntry != null &&
                this.pushEntry.IsDuplicate(aEntry))
            {
                return true;
            }
            if (this.queuePopEntry != null &&
                this.queuePopEntry.IsDuplicate(aEntry))
            {
                return true;
            }
            if (this.popEntry != null &&
                this.popEntry.IsDuplicate(aEntry))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Return the total time in miliseconds or -1
        /// </summary>
        public float GetTotalTime()
        {
            // Runs from the queue push, or from the push if the call was never queued, to the
            // final pop. For example, queue push 100, push 104, queue pop 110 and pop 113 give 13,
            // the sum of the call-queue 4, code 6 and return-queue 3 times below.
            float start;
            if (this.queuePushEntry != null)
            {
                start = this.queuePushEntry.TimeMS;
            }
            else if (this.pushEntry != null)
            {
                start = this.pushEntry.TimeMS;
            }
            else
            {
                // This shouldn't be possible, there must be a pushEntry
                return -1.0f;
            }

            if (this.popEntry != null)
            {
                return this.popEntry.TimeMS - start;
            }

            return -1.0f;
        }

        /// <summary>
        /// Return the total time the code spent executing in miliseconds or -1
        /// </summary>
        public float GetCodeTime()
        {
            // Code time runs from the push to the queue pop, or to the pop if the return was not
            // queued; with the example above, this is 110-104=6.
            float stop;
            if (this.queuePopEntry != null)
            {
                stop = this.queuePopEntry.TimeMS;
            }
            else if (this.popEntry != null)
            {
                stop = this.popEntry.TimeMS;
            }
            else
            {
                return -1.0f;
            }

            if (this.pushEntry != null)
            {
                return stop - this.pushEntry.TimeMS;
            }

            return -1.0f;
        }

        /// <summary>
        /// Return the total time this code spent in the call queue in miliseconds or -1
        /// </summary>
        public float GetCallQueueTime()
        {
            if (this.queuePushEntry != null)
            {
                if (this.pushEntry != null)
                {
                    return this.pushEntry.TimeMS - this.queuePushEntry.TimeMS;
                }

                return -1.0f;
            }
            else if (this.pushEntry != null)
            {
                // A call pushed without queueing counts as zero wait rather than unknown, so it
                // still counts in averages.
                return 0.0f;
            }
            else
            {
                return -1.0f;
            }
        }

        /// <summary>
        /// Return the total time this code spent in the return queue in miliseconds or -1
        /// </summary>
        public float GetReturnQueueTime()
        {
            if (this.queuePopEntry != null)
            {
                if (this.popEntry != null)
                {
                    return this.popEntry.TimeMS - this.queuePopEntry.TimeMS;
                }

                return -1.0f;
            }
            else if (this.popEntry != null)
            {
                // The same rule applies to returns: a pop with no queue pop means zero wait.
                return 0.0f;
            }
            else
            {
                return -1.0f;
            }
        }

        /// <summary>
        /// Makes a deep copy in which each present entry is replaced by a pause-adjusted clone, and
        /// child calls are cloned recursively, so the whole subtree is shifted by the same pause
        /// ranges. The copy starts with no PropertyChanged subscribers.
        /// </summary>
        public ProfileCall CloneWithPausesRemoved(CollectedPauseRanges aPauseRanges)
        {
            ProfileCall newCall = new ProfileCall(this.idepth);

            newCall.queuePushEntry = this.queuePushEntry != null ? this.queuePushEntry.CloneAdjustedForPause(aPauseRanges) : null;
            newCall.pushEntry = this.pushEntry != null ? this.pushEntry.CloneAdjustedForPause(aPauseRanges) : null;
            newCall.queuePopEntry = this.queuePopEntry != null ? this.queuePopEntry.CloneAdjustedForPause(aPauseRanges) : null;
            newCall.popEntry = this.popEntry != null ? this.popEntry.CloneAdjustedForPause(aPauseRanges) : null;
            foreach (var child in this.childCallsA)
            {
                newCall.childCallsA.Add(child.CloneWithPausesRemoved(aPauseRanges));
            }
            newCall.sfullFunctionName = this.sfullFunctionName;

            return newCall;
        }

        /// <summary>
        /// Matches against the first entry present, in the order queue push, push, queue pop, pop;
        /// with no entries stored, anything matches.
        /// </summary>
        private bool IsSameCall(ProfileEntry aEntry)
        {
            if (this.queuePushEntry != null)
            {
                return this.queuePushEntry.IsSameCall(aEntry);
            }
            else if (this.pushEntry != null)
            {
                return this.pushEntry.IsSameCall(aEntry);
            }
            else if (this.queuePopEntry != null)
            {
                return this.queuePopEntry.IsSameCall(aEntry);
            }
            else if (this.popEntry != null)
            {
                return this.popEntry.IsSameCall(aEntry);
            }

            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string asPropertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(asPropertyName));
            }
        }

        int idepth;
        /// <summary>
        /// Each of these four slots holds at most one entry and is set only by AddEntry or a clone.
        /// </summary>
        ProfileEntry queuePushEntry;
        ProfileEntry pushEntry;
        ProfileEntry queuePopEntry;
        ProfileEntry popEntry;

        ObservableCollection<ProfileCall> childCallsA = new ObservableCollection<ProfileCall>();
        String sfullFunctionName = "";
    }

    /// <summary>
    /// This class tracks all vm profiling entries corresponding to a single function
    /// </summary>
    public class ProfileFunction : INotifyPropertyChanged
    {
        public ProfileFunction(String asFullFunctionName)
        {
            this.sfullFunctionName = asFullFunctionName;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string asPropertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(asPropertyName));
            }
        }

        public String FullFunctionName { get { return this.sfullFunctionName; } }
        public ObservableCollection<ProfileCall> Calls { get { return this.callsA; } }

        /// <summary>
        /// Counts every call added, including incomplete ones that are left out of the averages.
        /// </summary>
        public int TimesCalled { get { return this.callsA.Count; } }
        public float TotalTimeMS { get { return this.ftotalTimeMS; } }
        public float AverageTimeMS { get { return this.faverageTimeMS; } }

        public float TotalCodeTimeMS { get { return this.ftotalCodeTimeMS; } }
        public float AverageCodeTimeMS { get { return this.faverageCodeTimeMS; } }

        public float TotalCallQueueTimeMS { get { return this.ftotalCallQueueTimeMS; } }
        public float AverageCallQueueTimeMS { get { return this.faverageCallQueueTimeMS; } }

        public float TotalReturnQueueTimeMS { get { return this.ftotalReturnQueueTimeMS; } }
        public float AverageReturnQueueTimeMS { get { return this.faverageReturnQueueTimeMS; } }

        public int SelectedCall { get; set; }

        /// <summary>
        /// Names are compared ignoring case, and a mismatch throws. Totals do not change until
        /// UpdateData runs.
        /// </summary>
        public void AddCall(ProfileCall aCall)
        {
            if (String.Compare(aCall.FullFunctionName, this.sfullFunctionName, true) != 0)
            {
                throw new ArgumentException("Function name mismatch");
            }

            this.callsA.Add(aCall);
        }

        /// <summary>
        /// Recomputes every total and average from scratch over all calls, so it must run after
        /// calls are added. A call returning -1 for a measure is left out of that measure's sum and
        /// count, so each average has its own divisor. For example, totals of 10, 20 and -1 give a
        /// total of 30 and an average of 15.
        /// </summary>
        public void UpdateData()
        {
            this.ftotalTimeMS = 0.0f;
            this.faverageTimeMS = 0.0f;

            this.ftotalCodeTimeMS = 0.0f;
            this.faverageCodeTimeMS = 0.0f;

            this.ftotalCallQueueTimeMS = 0.0f;
            this.faverageCallQueueTimeMS = 0.0f;

            this.ftotalReturnQueueTimeMS = 0.0f;
            this.faverageReturnQueueTimeMS = 0.0f;

            int callsWithTotalTime = 0;
            int callsWithCodeTime = 0;
            int callsWithCallQueueTime = 0;
            int callsWithReturnQueueTime = 0;
            foreach (var call in this.callsA)
            {
                float totalTime = call.GetTotalTime();
                if (totalTime != -1.0f)
                {
                    this.ftotalTimeMS += totalTime;
                    callsWithTotalTime++;
                }

                float codeTime = call.GetCodeTime();
                if (codeTime != -1.0f)
                {
                    this.ftotalCodeTimeMS += codeTime;
                    callsWithCodeTime++;
                }

                float callQueueTime = call.GetCallQueueTime();
                if (callQueueTime != -1.0f)
                {
                    this.ftotalCallQueueTimeMS += callQueueTime;
                    callsWithCallQueueTime++;
                }

                float returnQueueTime = call.GetReturnQueueTime();
                if (returnQueueTime != -1.0f)
                {
                    this.ftotalReturnQueueTimeMS += returnQueueTime;
                    callsWithReturnQueueTime++;
                }
            }

            // When no call has a value for a measure, its average stays 0 instead of dividing by
            // zero.
            if (callsWithTotalTime > 0)
            {
                this.faverageTimeMS = this.ftotalTimeMS / callsWithTotalTime;
            }
            if (callsWithCodeTime > 0)
            {
                this.faverageCodeTimeMS = this.ftotalCodeTimeMS / callsWithCodeTime;
            }
            if (callsWithCallQueueTime > 0)
            {
                this.faverageCallQueueTimeMS = this.ftotalCallQueueTimeMS / callsWithCallQueueTime;
            }
            if (callsWithReturnQueueTime > 0)
            {
                this.faverageReturnQueueTimeMS = this.ftotalReturnQueueTimeMS / callsWithReturnQueueTime;
            }

            this.NotifyPropertyChanged("TotalTimeMS");
            this.NotifyPropertyChanged("AverageTimeMS");
            this.NotifyPropertyChanged("TotalCodeTimeMS");
            this.NotifyPropertyChanged("AverageCodeTimeMS");
            this.NotifyPropertyChanged("TotalCallQueueTimeMS");
            this.NotifyPropertyChanged("AverageCallQueueTimeMS");
            this.NotifyPropertyChanged("TotalReturnQueueTimeMS");
            this.NotifyPropertyChanged("AverageReturnQueueTimeMS");
        }

        /// <summary>
        /// Filled only by AddCall, which checks the name.
        /// </summary>
        ObservableCollection<ProfileCall> callsA = new ObservableCollection<ProfileCall>();
        readonly String sfullFunctionName;

        float ftotalTimeMS;
        float faverageTimeMS;
        float ftotalCodeTimeMS;
        float faverageCodeTimeMS;

        float ftotalCallQueueTimeMS;
        float faverageCallQueueTimeMS;

        float ftotalReturnQueueTimeMS;
        float faverageReturnQueueTimeMS;
    }
}
