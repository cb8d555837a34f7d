using System.Windows;

namespace PapyrusProfileAnalyzer {
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application {
	}
}
