// Stand-in for MonkeyCache's file store: each entry is a JSON file with its expiry, in a folder
// named after the application id in the user's local application data.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace MonkeyCache
{
	public interface IBarrel
	{
		void Add<T> (string key, T data, TimeSpan expireIn);
		T Get<T> (string key);
		void Empty (params string[] key);
	}
}

namespace MonkeyCache.FileStore
{
	public class Barrel : IBarrel
	{
		static Barrel current;

		public static string ApplicationId { get; set; } = "";

		public static IBarrel Current => current ?? (current = new Barrel ());

		readonly string folder = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), ApplicationId);

		class Entry
		{
			public DateTime ExpirationDate { get; set; }
			public string Contents { get; set; }
		}

		string PathOf (string key) => Path.Combine (folder, string.Concat (MD5.HashData (Encoding.UTF8.GetBytes (key)).Select (b => b.ToString ("x2"))) + ".json");

		public void Add<T> (string key, T data, TimeSpan expireIn)
		{
			Directory.CreateDirectory (folder);
			var entry = new Entry { ExpirationDate = DateTime.UtcNow + expireIn, Contents = JsonConvert.SerializeObject (data) };
			File.WriteAllText (PathOf (key), JsonConvert.SerializeObject (entry));
		}

		public T Get<T> (string key)
		{
			var path = PathOf (key);
			if (!File.Exists (path))
				return default;
			var entry = JsonConvert.DeserializeObject<Entry> (File.ReadAllText (path));
			return entry.ExpirationDate < DateTime.UtcNow ? default : JsonConvert.DeserializeObject<T> (entry.Contents);
		}

		public void Empty (params string[] key)
		{
			foreach (var k in key)
				File.Delete (PathOf (k));
		}
	}
}
