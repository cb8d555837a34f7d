/*
 * Turns a ProfileCall bound in the view into the top-level display entries of its call tree. The
 * binding works one way only: a null value gives null, and ConvertBack returns null, so nothing is
 * written back to the source.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using PapyrusProfileAnalyzer.StackDisplayEntries;

namespace PapyrusProfileAnalyzer
{
    class CallToStackViewConverter : IValueConverter
    {
        public Object Convert(Object aValue, Type aTargetType, Object aParameter, System.Globalization.CultureInfo aCulture)
        {
            if (aValue != null)
            {
                List<CallEntry> stackList = new List<CallEntry>();
                // The list receives at most two entries: the call-queue wait, if any, and the call
                // node.
                CallEntry.GenerateCallTree((ProfileCall)aValue, stackList);
                return stackList;
            }

            return null;
        }

        public Object ConvertBack(Object aValue, Type aTargetType, Object aParameter, System.Globalization.CultureInfo aCulture)
        {
            return null;
        }
    }
}
