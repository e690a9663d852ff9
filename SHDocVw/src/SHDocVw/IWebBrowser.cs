using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SHDocVw
{
	/// <summary>
	/// The COM base interface of IWebBrowserApp; an embedded local copy like its neighbours.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[TypeIdentifier]
	[global::System.Runtime.InteropServices.Guid("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B")]
	public interface IWebBrowser
	{
	}
}
