/*
 * Declares COM interop views of two browser automation interfaces, each bound to its COM interface
 * by the GUID attribute. IWebBrowser2 extends IWebBrowserApp, and each exposes only a read-only
 * Name property at dispatch id 0, marshalled as a BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SHDocVw
{
	[global::System.Runtime.InteropServices.ComImport]
	[TypeIdentifier]
	[global::System.Reflection.DefaultMember("Name")]
	[global::System.Runtime.InteropServices.Guid("0002DF05-0000-0000-C000-000000000046")]
	public interface IWebBrowserApp : IWebBrowser
	{
		[global::System.Runtime.InteropServices.DispId(0)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(0)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
namespace SHDocVw
{
	[global::System.Runtime.InteropServices.ComImport]
	[TypeIdentifier]
	[global::System.Reflection.DefaultMember("Name")]
	[global::System.Runtime.InteropServices.Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
	public interface IWebBrowser2 : IWebBrowserApp
	{
		/// <summary>
		/// This redeclaration hides the inherited Name, so both interfaces map dispatch id 0 to the
		/// same string property.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(0)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(0)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
