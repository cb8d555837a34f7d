/*
 * A WPF binding converter that turns a profile entry type into its display string and back, using
 * ProfileEntry's static helpers for both directions.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PapyrusProfileAnalyzer {
	internal class EntryTypeConverter : IValueConverter {
		public object Convert( object aValue, Type aTargetType, object aParameter, CultureInfo aCulture ) {
			return ProfileEntry.TypeToString( (ProfileEntry.EntryType)aValue );
		}

		public object ConvertBack( object aValue, Type aTargetType, object aParameter, CultureInfo aCulture ) {
			return ProfileEntry.StringToType( (string)aValue );
		}
	}
}
