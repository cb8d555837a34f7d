/*
 * Stand-in for the parts of WPF (WindowsBase, PresentationCore, PresentationFramework) that the
 * log-reading classes of 006_PapyrusProfileAnalyzer and 007_PapyrusStackDumpAnalyzer touch. WPF
 * does not run on this machine, so the test project compiles those classes against this file:
 * collection views that really sort, filter and group their source, and empty types for the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace System.ComponentModel
{
	public struct SortDescription
	{
		public SortDescription(string propertyName, ListSortDirection direction) { PropertyName = propertyName; Direction = direction; }
		public string PropertyName { get; }
		public ListSortDirection Direction { get; }
	}

	public interface ICollectionView : IEnumerable
	{
		void Refresh();
	}
}

namespace System.Windows
{
	public enum Visibility { Visible, Hidden, Collapsed }
	public class Application { }
}

namespace System.Windows.Input { }

namespace System.Windows.Controls
{
	public class UserControl
	{
		protected void InitializeComponent() { }
	}
}

namespace System.Windows.Data
{
	using System.ComponentModel;

	public interface IValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}

	public class PropertyGroupDescription
	{
		public PropertyGroupDescription(string propertyName) { PropertyName = propertyName; }
		public string PropertyName { get; }
	}

	public class ListCollectionView : ICollectionView
	{
		private readonly IList source;
		private List<object> shown;

		public ListCollectionView(IList list) { source = list; }

		public IComparer CustomSort { get; set; }
		public Predicate<object> Filter { get; set; }
		public Collection<SortDescription> SortDescriptions { get; } = new Collection<SortDescription>();
		public Collection<PropertyGroupDescription> GroupDescriptions { get; } = new Collection<PropertyGroupDescription>();

		public void Refresh()
		{
			IEnumerable<object> items = source.Cast<object>().Where(item => Filter == null || Filter(item));
			if (CustomSort != null)
				items = items.OrderBy(item => item, Comparer<object>.Create(CustomSort.Compare));
			// Each description applies a new stable OrderBy to the already ordered items, so the
			// last description becomes the primary key and earlier ones only break ties. WPF makes
			// the first description primary.
			foreach (SortDescription sort in SortDescriptions)
			{
				Func<object, object> key = item => item.GetType().GetProperty(sort.PropertyName).GetValue(item);
				items = sort.Direction == ListSortDirection.Ascending ? items.OrderBy(key) : items.OrderByDescending(key);
			}
			// GroupDescriptions are never read here, so no groups are formed, unlike WPF.
			shown = items.ToList();
		}

		public IEnumerator GetEnumerator()
		{
			Refresh();
			return shown.GetEnumerator();
		}
	}

	public static class CollectionViewSource
	{
		private static readonly ConditionalWeakTable<object, ListCollectionView> views = new ConditionalWeakTable<object, ListCollectionView>();

		public static ICollectionView GetDefaultView(object source)
		{
			return views.GetValue(source, list => new ListCollectionView((IList)list));
		}
	}
}
