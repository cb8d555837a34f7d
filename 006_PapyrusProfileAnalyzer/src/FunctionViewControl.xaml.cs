/*
 * Sorts the function list when a column header is clicked. It asks the bound ProfileData to
 * reorder by the header's Tag, then moves an up or down arrow template onto the clicked header.
 * The last clicked header and its direction are kept between clicks, so a second click on the same
 * column flips the order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace PapyrusProfileAnalyzer
{
    /// <summary>
    /// Interaction logic for FunctionViewControl.xaml
    /// </summary>
    public partial class FunctionViewControl : UserControl
    {
        public FunctionViewControl()
        {
            InitializeComponent();
            // Starts with TotalTimeMS as the last sorted header and Descending as the last
            // direction, so the first click on that column sorts ascending.
            this.lastHeaderClicked = (GridViewColumnHeader)TotalTimeMSHeader.Header;
        }

        private void FunctionListBoxHeaderClicked(Object aSender, RoutedEventArgs aArgs)
        {
            var headerClicked = (GridViewColumnHeader)aArgs.OriginalSource;
            if (headerClicked != null &&
                headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction = ListSortDirection.Ascending;
                // Only a repeat click on a column already sorted ascending gives descending.
                // Clicking a new column, or the same column after a descending sort, gives
                // ascending.
                if (headerClicked == this.lastHeaderClicked && this.lastDirection == ListSortDirection.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }

                // The Tag string is passed as the name of the property to sort by.
                var property = headerClicked.Tag as string;
                var dataContext = (ProfileData)this.DataContext;
                dataContext.SortFunctionView(property, direction);

                if (direction == ListSortDirection.Ascending)
                {
                    // If the resource is missing, the cast gives null and the header shows no
                    // arrow.
                    headerClicked.Column.HeaderTemplate =
                        this.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate =
                        this.Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                // remove arrow from previously sorted header
                if (this.lastHeaderClicked != null && this.lastHeaderClicked != headerClicked)
                {
                    this.lastHeaderClicked.Column.HeaderTemplate = null;
                }

                this.lastHeaderClicked = headerClicked;
                this.lastDirection = direction;
            }
        }

        /// <summary>
        /// Always names the column whose header currently shows an arrow.
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked;
        private ListSortDirection lastDirection = ListSortDirection.Descending;
    }
}
