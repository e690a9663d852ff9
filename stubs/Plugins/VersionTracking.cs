// Stand-in for the VersionTracking plugin: the version and build of the entry assembly.
using System;
using System.Reflection;

namespace Plugin.VersionTracking
{
	public interface IVersionTracking
	{
		string CurrentVersion { get; }
		string CurrentBuild { get; }
	}

	public static class CrossVersionTracking
	{
		public static IVersionTracking Current { get; } = new EntryAssemblyVersion ();

		class EntryAssemblyVersion : IVersionTracking
		{
			static Version Version => Assembly.GetEntryAssembly ()?.GetName ().Version ?? new Version (1, 0);

			public string CurrentVersion => Version.ToString (2);

			public string CurrentBuild => Math.Max (Version.Build, 0).ToString ();
		}
	}
}
