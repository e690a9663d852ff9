// Stand-in for the build-and-run engine (Upsight): what the platform hands the engine, the
// settings it keeps, and the references the apps it builds compile against.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Upsight
{
	public interface IUpsightPlatform
	{
		bool IdeFeaturesEnabled { get; }
		string AndroidResourceDesignerTemplate { get; }
		string[] DontExecuteAssemblyNames { get; }
		Assembly[] BoundAssemblies { get; }
		FacadeRef[] FacadeAssemblyRefs { get; }
		Assembly[] PlatformAssemblies { get; }
		Tuple<string, Assembly[]>[] PlatformPackages { get; }
		void InvokeOnMainThread (Action action);
		string GetAssemblyLocation (Assembly value);
		Stream OpenAssemblyStream (Assembly value);
		Task<Stream> OpenTemplateAssetAsync (string value);
	}

	public interface IKeyValueStorage
	{
		int GetInt (string k, int v);
		void SetInt (string k, int v);
		string GetString (string k, string v);
		void SetString (string k, string v);
		string[] GetStringArray (string k, string[] v);
		void SetStringArray (string k, string[] v);
	}

	public class AppSettings
	{
		public AppSettings (IKeyValueStorage storage)
		{
		}
	}

	/// <summary>
	/// A facade assembly the apps compile against, by its path.
	/// </summary>
	public class FacadeRef
	{
		FacadeRef (string path) { Path = path; }

		public static FacadeRef NewFacadeInterpretedPath (string path) => new FacadeRef (path);

		public string Path { get; }
	}

	/// <summary>
	/// The files the apps compile against: the platform's facades, platform, bound and package
	/// assemblies.
	/// </summary>
	public class LoadedAssemblies
	{
		public LoadedAssemblies (IUpsightPlatform platform)
		{
			var assemblies = platform.PlatformAssemblies
				.Concat (platform.BoundAssemblies)
				.Concat (platform.PlatformPackages.SelectMany (p => p.Item2))
				.Distinct ()
				.Select (platform.GetAssemblyLocation);
			var facades = platform.FacadeAssemblyRefs.Select (f => f.Path).ToList ();
			var facadeNames = new HashSet<string> (facades.Select (System.IO.Path.GetFileName));
			Paths = facades.Concat (assemblies.Where (a => !facadeNames.Contains (System.IO.Path.GetFileName (a)))).ToArray ();
		}

		public string[] Paths { get; }
	}
}

namespace InterpretedUIKit
{
	/// <summary>
	/// The UIKit that interpreted apps bind to.
	/// </summary>
	public class UIView : UIKit.UIView
	{
	}
}
