/*
 * Application class with an empty constructor; App.xaml sets the startup window.
 */
namespace LorvoFen
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : System.Windows.Application
	{
		public App()
		{
		}
	}
}
