/*
 * Code-behind for a user control that only loads its XAML layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace PapyrusProfileAnalyzer {
	/// <summary>
	/// Interaction logic for StackViewControl.xaml
	/// </summary>
	public partial class StackViewControl : UserControl {
		public StackViewControl () {
			InitializeComponent();
		}
	}
}
