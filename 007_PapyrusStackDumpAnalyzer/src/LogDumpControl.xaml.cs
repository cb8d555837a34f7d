/*
 * Shows one LogDump's stacks with a choice of grouping. The combo holds four GroupType entries,
 * each pairing a label with a LogDump property name. ApplyGrouping reads the selected entry and
 * the DataContext, which must be a LogDump. It calls GroupDumps with that property name, or
 * UngroupDumps for the blank entry or no selection. Both event handlers go through ApplyGrouping,
 * so the chosen grouping is applied to whichever dump is current.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PapyrusStackDumpAnalyzer
{
    /// <summary>
    /// Interaction logic for LogDumpControl.xaml
    /// </summary>
    public partial class LogDumpControl : UserControl
    {
		/// <summary>
		/// Simple continer to use in the tree grouping combo box.
		/// </summary>
		private class GroupType
		{
			private string sdisplayString;
			/// <summary>
			/// Property name passed to LogDump.GroupDumps; an empty string means no grouping.
			/// </summary>
			private string spropertyString;

			public GroupType(string asDisplayString, string asPropertyString)
			{
				this.sdisplayString = asDisplayString;
				this.spropertyString = asPropertyString;
			}

			public string PropertyName
			{
				get { return this.spropertyString; }
			}

			/// <summary>
			/// The combo box shows items by calling ToString, so this supplies the visible label.
			/// </summary>
			public override string ToString()
			{
				return this.sdisplayString;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
        public LogDumpControl()
        {
            InitializeComponent();

			// populate our comboy with different grouping types
			this.GroupCombo.Items.Add(new GroupType("Nothing", ""));
			this.GroupCombo.Items.Add(new GroupType("Stack Root", "RootFunctionName"));
			this.GroupCombo.Items.Add(new GroupType("Script Root", "RootScriptName"));
			this.GroupCombo.Items.Add(new GroupType("Form Root", "RootFormName"));
		}

		#region Event Handlers
		/// <summary>
		/// Apply the sort field when our selected dump changes.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void UserControl_DataContextChanged(object aSender, DependencyPropertyChangedEventArgs aArgs)
		{
			this.ApplyGrouping();
		}

		/// <summary>
		/// Apply the sort field when the user changes it.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void GroupCombo_SelectionChanged(object aSender, SelectionChangedEventArgs aArgs)
		{
			this.ApplyGrouping();
		}
		#endregion

		/// <summary>
		/// Apply the selected sort/group method to the tree.
		/// </summary>
		private void ApplyGrouping()
		{
			// DataContext is null when no dump is selected, for example in a file with no dumps,
			// and then nothing is grouped.
			if (this.DataContext != null)
			{
				LogDump loDump = (LogDump)this.DataContext;
				GroupType loGroupType = (GroupType)this.GroupCombo.SelectedItem;
				// Before the user picks anything, SelectedItem is null and this falls through to
				// UngroupDumps, the same as choosing "Nothing".
				if (loGroupType != null && !String.IsNullOrEmpty(loGroupType.PropertyName))
				{
					loDump.GroupDumps(loGroupType.PropertyName);
				}
				else
				{
					loDump.UngroupDumps();
				}
			}
		}

    }
}
