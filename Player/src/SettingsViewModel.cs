/*
 * Sets the settings page title and reports a page view named Settings-Logs.
 */
using Xamarin.Forms;

namespace Player
{
	public class SettingsViewModel : ViewModelBase
	{
		public SettingsViewModel (Page page) : base (page)
		{
			this.Title = "Settings";
			Metrics?.PageView ("Settings-Logs");
		}
	}
}
