// Stand-ins for the test runner and dialog libraries that the platform hands to the apps it
// builds: the one type of each that Platform names.
namespace MonoTouch.NUnit.UI
{
	public class TouchRunner
	{
	}
}

namespace MonoTouch.Dialog
{
	public class RootElement
	{
		public RootElement (string caption)
		{
			Caption = caption;
		}

		public string Caption { get; }
	}
}
