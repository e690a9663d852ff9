// Stand-in for the Settings plugin: values kept in a JSON file in the user's application data,
// in a folder named after the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
	/// <summary>
	/// This stub's ISettings has only get, add-or-update and Contains; the plugin's interface also
	/// has Remove and Clear, so no stored key can be deleted through this one.
	/// </summary>
	public interface ISettings
	{
		T GetValueOrDefault<T> (string key, T defaultValue = default);
		bool AddOrUpdateValue<T> (string key, T value);
		bool Contains (string key);
	}
}

namespace Plugin.Settings
{
	public static class CrossSettings
	{
		static readonly Lazy<ISettings> current = new Lazy<ISettings> (() => new FileSettings ());

		public static ISettings Current => current.Value;

		class FileSettings : ISettings
		{
			readonly object sync = new object ();

			static string FilePath => Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create),
				Assembly.GetEntryAssembly ()?.GetName ().Name ?? "Player", "Settings.json");

			JObject Load ()
			{
				return File.Exists (FilePath) ? JObject.Parse (File.ReadAllText (FilePath)) : new JObject ();
			}

			public T GetValueOrDefault<T> (string key, T defaultValue = default)
			{
				lock (sync) {
					var token = Load () [key];
					return token == null ? defaultValue : token.ToObject<T> ();
				}
			}

			public bool AddOrUpdateValue<T> (string key, T value)
			{
				lock (sync) {
					var values = Load ();
					var token = value == null ? JValue.CreateNull () : JToken.FromObject (value);
					if (JToken.DeepEquals (values [key], token))
						return false;
					values [key] = token;
					Directory.CreateDirectory (Path.GetDirectoryName (FilePath));
					File.WriteAllText (FilePath, values.ToString (Formatting.Indented));
					return true;
				}
			}

			public bool Contains (string key)
			{
				lock (sync)
					return Load ().ContainsKey (key);
			}
		}
	}
}
