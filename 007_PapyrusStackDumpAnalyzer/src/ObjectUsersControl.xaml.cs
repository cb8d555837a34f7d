/*
 * Shows the objects a dump's stacks use, with a check box that hides requested calls. A click on
 * the check box and a change of DataContext both call UpdateFilter, which passes the box's state
 * to the current LogDump. A newly selected dump therefore picks up the current setting.
 */
using System.Windows;
using System.Windows.Controls;

namespace PapyrusStackDumpAnalyzer
{
    using System;

    /// <summary>
    /// Interaction logic for ObjectUsersControl.xaml
    /// </summary>
    public partial class ObjectUsersControl : UserControl
    {
        public ObjectUsersControl()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Update our filtering when the user clicks the Hide Requested Calls check box.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void HideRequstedCheck_Click(object aSender, RoutedEventArgs aArgs)
		{
			this.UpdateFilter();
		}

		/// <summary>
		/// Update our currently applied filter if our dump has changed.
		/// </summary>
		/// <param name="aSender">
		/// Object initiating the event.
		/// </param>
		/// <param name="aArgs">
		/// Event arguments.
		/// </param>
		private void UserControl_DataContextChanged(object aSender, DependencyPropertyChangedEventArgs aArgs)
		{
			this.UpdateFilter();
		}

		/// <summary>
		/// Update our filter based on the Hide Requested Calls check box.
		/// </summary>
		private void UpdateFilter()
		{
			// DataContext is null when no dump is selected; otherwise it is cast to LogDump. The
			// check box is two-state, so a click leaves IsChecked true or false.
			if (this.DataContext != null)
			{
				LogDump loDump = (LogDump)this.DataContext;
				loDump.HideRequestedCalls(this.HideRequstedCheck.IsChecked.Value);
			}
		}
    }
}
