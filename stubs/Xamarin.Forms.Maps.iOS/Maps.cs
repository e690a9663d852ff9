// Stand-in for Xamarin.Forms.Maps and its iOS platform: the map view, and the platform's Init.
namespace Xamarin.Forms.Maps
{
	public class Map : View
	{
	}
}

namespace Xamarin
{
	public static class FormsMaps
	{
		public static void Init ()
		{
		}
	}
}
