// Stand-in for the engine's file system: scheme "Memory" keeps files in memory, any other scheme
// is the disk.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Upsight
{
	public class FileSystemRef
	{
		internal readonly ConcurrentDictionary<string, string> Memory = new ConcurrentDictionary<string, string> ();

		public FileSystemRef (string scheme, string path)
		{
			Scheme = scheme;
			Path = path;
		}

		public string Scheme { get; }
		public string Path { get; }
		public bool IsMemory => Scheme == "Memory";
	}

	public class FileRef
	{
		FileRef (FileSystemRef fileSystem, string path)
		{
			FileSystem = fileSystem;
			RelativePath = path;
		}

		public static FileRef File (FileSystemRef fileSystem, string path) => new FileRef (fileSystem, path);

		public FileSystemRef FileSystem { get; }
		public string RelativePath { get; }
		public string FullPath => System.IO.Path.Combine (FileSystem.Path, RelativePath);
		public string NameAndExtension => System.IO.Path.GetFileName (RelativePath);
		public string Name => System.IO.Path.GetFileNameWithoutExtension (RelativePath);
		public string Extension => System.IO.Path.GetExtension (RelativePath);

		public Task WriteTextAsync (string text, Encoding encoding)
		{
			if (FileSystem.IsMemory) {
				FileSystem.Memory [RelativePath] = text;
				return Task.CompletedTask;
			}
			Directory.CreateDirectory (System.IO.Path.GetDirectoryName (FullPath));
			return System.IO.File.WriteAllTextAsync (FullPath, text, encoding);
		}

		/// <summary>
		/// Read at once: callers wait for it on the main thread.
		/// </summary>
		public Task<Tuple<string, Encoding>> ReadTextAsync ()
		{
			var text = FileSystem.IsMemory ? FileSystem.Memory [RelativePath] : System.IO.File.ReadAllText (FullPath);
			return Task.FromResult (Tuple.Create (text, Encoding.UTF8));
		}

		public override string ToString () => $"{FileSystem.Scheme}:{FullPath}";
	}
}
