/*
 * Code-behind for a user control that only loads its XAML layout when constructed.
 */
using System.Windows.Controls;

namespace PapyrusProfileAnalyzer {
	/// <summary>
	/// Interaction logic for FunctionDetailsControl.xaml
	/// </summary>
	public partial class FunctionDetailsControl : UserControl {
		public FunctionDetailsControl () {
			InitializeComponent();
		}
	}
}
