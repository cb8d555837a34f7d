/*
 * Lets the user jump from a selected log entry to its paired entry, either by double-clicking the
 * list or through the GotoEntryPair command. Both routes go through SelectPairItem, which asks the
 * window's collected data for the pair, then selects it and scrolls it into view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PapyrusProfileAnalyzer
{
    /// <summary>
    /// Interaction logic for EntryViewControl.xaml
    /// </summary>
    public partial class EntryViewControl : UserControl
    {
        public EntryViewControl()
        {
            InitializeComponent();
            this.CommandBindings.Add(new CommandBinding(MainWindowCommands.GotoEntryPair, GotoEntryPairExecuted, GotoEntryPairCanExecute));
        }

        private void SelectPairItem(ProfileEntry aEntry)
        {
            // DataContext must be the MainWindow; any other object makes this cast throw.
            var win = (MainWindow)this.DataContext;
            var pair = win.CollectedData.GetEntryPair(aEntry);
            // If no pair is found, the current selection stays as it is.
            if (pair != null)
            {
                this.EntryListBox.SelectedItem = pair;
                this.EntryListBox.ScrollIntoView(pair);
            }
        }

        private void GotoEntryPairCanExecute(Object aSender, CanExecuteRoutedEventArgs aArgs)
        {
            // The command is enabled only while an entry is selected.
            aArgs.CanExecute = this.EntryListBox.SelectedItem != null;
        }

        private void GotoEntryPairExecuted(Object aSender, ExecutedRoutedEventArgs aArgs)
        {
            if (this.EntryListBox.SelectedItem != null)
            {
                this.SelectPairItem((ProfileEntry)this.EntryListBox.SelectedItem);
            }
        }

        private void EntryListBox_MouseDoubleClick(Object aSender, MouseButtonEventArgs aArgs)
        {
            if (this.EntryListBox.SelectedItem != null)
            {
                this.SelectPairItem((ProfileEntry)this.EntryListBox.SelectedItem);
            }
        }
    }
}
