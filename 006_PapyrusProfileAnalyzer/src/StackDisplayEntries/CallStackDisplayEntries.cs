/*
 * Flattens a ProfileCall and its child calls into display entries for a tree view. There are waits
 * in the call and return queues, named call nodes with their duration, and code blocks for time
 * spent between child calls. GenerateCallTree recurses through child calls, appending to the list
 * it is given, and each entry class builds its DisplayString once in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PapyrusProfileAnalyzer.StackDisplayEntries
{
    /// <summary>
    /// Simple class which tracks the stats for a part of the call tree which isn't part of 
    /// calling or queueing.
    /// </summary>
    class CallEntry
    {
        /// <summary>
        /// Adds up to two entries to aParentList: the call-queue wait, then a node for the call.
        /// For a call with two children, the node's children run: code up to child one, child one's
        /// wait and node, code between the two children, child two's wait and node, code up to the
        /// return, and finally the return wait.
        /// </summary>
        public static void GenerateCallTree(ProfileCall aCallToTransform, List<CallEntry> aParentList)
        {
            // Add the wait when the call was queued
            if (aCallToTransform.QueuePushEntry != null)
            {
                // The wait is placed before the call node as its sibling, not as one of its
                // children; with no push, its duration shows as ??.
                aParentList.Add(new WaitEntry(aCallToTransform.QueuePushEntry, aCallToTransform.PushEntry));
            }

            // There should always be a pushEntry so this first to add to add the call entry to the tree
            if (aCallToTransform.PushEntry != null)
            {
                // Without a push, only the queue wait is added, and child calls are not shown.
                List<CallEntry> chidlren = new List<CallEntry>();
                // This is just the block of time before calling the first child function
                if (aCallToTransform.ChildCalls.Count > 0)
                {
                    // Covers the code from the push up to the first child's start; both the
                    // child's queue push and its push are passed for the end of the block.
                    var codeEntry = new CodeEntry(
                        aCallToTransform.PushEntry,
                        aCallToTransform.ChildCalls[0].QueuePushEntry,
                        aCallToTransform.ChildCalls[0].PushEntry);
                    // Blocks that report no duration are dropped.
                    if (codeEntry.HasDuration)
                    {
                        chidlren.Add(codeEntry);
                    }
                }
                else
                {
                    // With no children, the whole body is one block ending at the queue pop or the
                    // pop.
                    var codeEntry = new CodeEntry(
                        aCallToTransform.PushEntry,
                        aCallToTransform.QueuePopEntry,
                        aCallToTransform.PopEntry);
                    if (codeEntry.HasDuration)
                    {
                        chidlren.Add(codeEntry);
                    }
                }

                for (int callIndex = 0; callIndex < aCallToTransform.ChildCalls.Count; ++callIndex)
                {
                    var childCall = aCallToTransform.ChildCalls[callIndex];

                    // The child's own queue wait and node go into this call's children list.
                    CallEntry.GenerateCallTree(childCall, chidlren);

                    // This is the block of time after a call returns, to the point that the next call starts or the function exits
                    if (childCall.PopEntry != null)
                    {
                        // After the last child, the block runs to this call's return instead of to
                        // the next child; a child with no pop gets no block after it.
                        if (callIndex < aCallToTransform.ChildCalls.Count - 1)
                        {
                            var codeEntry = new CodeEntry(
                                childCall.PopEntry,
                                aCallToTransform.ChildCalls[callIndex + 1].QueuePushEntry,
                                aCallToTransform.ChildCalls[callIndex + 1].PushEntry);
                            if (codeEntry.HasDuration)
                            {
                                chidlren.Add(codeEntry);
                            }
                        }
                        else
                        {
                            var codeEntry = new CodeEntry(
                                childCall.PopEntry,
                                aCallToTransform.QueuePopEntry,
                                aCallToTransform.PopEntry);
                            if (codeEntry.HasDuration)
                            {
                                chidlren.Add(codeEntry);
                            }
                        }
                    }
                }

                // Add the wait in the return queue
                if (aCallToTransform.QueuePopEntry != null)
                {
                    // The return-queue wait is the last child; with no pop, its duration shows as
                    // ??.
                    chidlren.Add(new WaitEntry(aCallToTransform.QueuePopEntry, aCallToTransform.PopEntry));
                }

                // The pop may be null here, which gives a ?? duration.
                aParentList.Add(new CallEntryChildren(
                    aCallToTransform.FullFunctionName,
                    chidlren,
                    aCallToTransform.PushEntry,
                    aCallToTransform.PopEntry));
            }
        }

        /// <summary>
        /// Only subclasses create entries, and each one sets sdisplayString in its constructor.
        /// </summary>
        protected CallEntry()
        {
        }

        public string DisplayString
        {
            get { return this.sdisplayString; }
        }

        protected string sdisplayString = "";
    }

    /// <summary>
    /// A simple class which displays a function call and it's children
    /// </summary>
    class CallEntryChildren : CallEntry
    {
        /// <summary>
        /// Throws for entries of the wrong type, but either entry may be null. For example, a push
        /// at 104 and a pop at 113 display as the name followed by "- 9.00ms", formatted with the
        /// current culture.
        /// </summary>
        public CallEntryChildren(String asFunctionName, List<CallEntry> aChildrenA, ProfileEntry aPushEntry, ProfileEntry aPopEntry)
        {
            if (aPushEntry != null && aPushEntry.Type != ProfileEntry.EntryType.Push)
            {
                throw new ArgumentException("Push entry is not a push entry type");
            }
            if (aPopEntry != null && aPopEntry.Type != ProfileEntry.EntryType.Pop)
            {
                throw new ArgumentException("Pop entry is not a pop entry type");
            }

            String duration = "??";
            if (aPushEntry != null && aPopEntry != null)
            {
                duration = String.Format("{0:0.00}", aPopEntry.TimeMS - aPushEntry.TimeMS);
            }
            this.sdisplayString = String.Format("{0} - {1}ms", asFunctionName, duration);
            // Copies the list so that later changes to the caller's list do not reach this node.
            this.childrenA = new List<CallEntry>(aChildrenA);
        }

        public List<CallEntry> Children
        {
            get { return this.childrenA; }
        }

        private readonly List<CallEntry> childrenA;
    }

    /// <summary>
    /// A simple class which displays a single wait entry,
    /// which is either a wait in the call queue or a wait in the return queue
    /// </summary>
    class WaitEntry : CallEntry
    {
        /// <summary>
        /// The queue entry decides the kind of wait: a queue push may pair only with a push, a
        /// queue pop only with a pop, and any other type throws. For example, a queue push at 100
        /// and a push at 104 show as "&lt;queue push - Name&gt; - 4.00ms".
        /// </summary>
        public WaitEntry(ProfileEntry aQueueEntry, ProfileEntry aActionEntry)
        {
            if (aQueueEntry == null)
            {
                throw new ArgumentException("A wait entry must have a queue event");
            }

            if (aQueueEntry.Type == ProfileEntry.EntryType.QueuePush)
            {
                if (aActionEntry != null && aActionEntry.Type != ProfileEntry.EntryType.Push)
                {
                    throw new ArgumentException("A queue push must be followed by a push");
                }
            }
            else if (aQueueEntry.Type == ProfileEntry.EntryType.QueuePop)
            {
                if (aActionEntry != null && aActionEntry.Type != ProfileEntry.EntryType.Pop)
                {
                    throw new ArgumentException("A queue pop must be followed by a pop");
                }
            }
            else
            {
                throw new ArgumentException("Wait entries can only be made from queue entries");
            }

            String duration = "??";
            // A missing action entry leaves the duration as ??.
            if (aActionEntry != null)
            {
                duration = String.Format("{0:0.00}", aActionEntry.TimeMS - aQueueEntry.TimeMS);
            }

            this.sdisplayString = String.Format(
                "<queue {0} - {1}> - {2}ms",
                (aQueueEntry.Type == ProfileEntry.EntryType.QueuePush) ? "push" : "pop",
                aQueueEntry.FullFunctionName,
                duration);
        }
    }
}
