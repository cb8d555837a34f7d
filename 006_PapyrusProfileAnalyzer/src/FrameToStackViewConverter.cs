/*
 * Builds the call-tree display list for a log entry. A multi-binding pairs the entry with the
 * profile data, which finds the call the entry belongs to. Conversion runs one way only.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using PapyrusProfileAnalyzer.StackDisplayEntries;

namespace PapyrusProfileAnalyzer
{
    class FrameToStackViewConverter : IMultiValueConverter
    {
        public Object Convert(Object[] aValuesA, Type aTargetType, Object aParameter, System.Globalization.CultureInfo aCulture)
        {
            // Bindings must supply exactly two values, the entry first and the data second.
            if (aValuesA.Length != 2)
            {
                throw new ArgumentException("Expected two values to convert for the frame to stack converter");
            }

            ProfileEntry entry = (ProfileEntry)aValuesA[0];
            ProfileData data = (ProfileData)aValuesA[1];
            // If either value is null, the view gets null instead of a list.
            if (entry == null || data == null)
            {
                return null;
            }

            ProfileCall call = data.GetCallForEntry(entry);
            List<CallEntry> stackList = new List<CallEntry>();
            CallEntry.GenerateCallTree(call, stackList);
            return stackList;
        }

        public Object[] ConvertBack(Object aValue, Type[] aTargetTypesA, Object aParameter, System.Globalization.CultureInfo aCulture)
        {
            return null;
        }
    }
}
