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

		public async Task<Tuple<string, Encoding>> ReadTextAsync ()
		{
			if (FileSystem.IsMemory)
				return Tuple.Create (FileSystem.Memory [RelativePath], Encoding.UTF8);
			return Tuple.Create (await System.IO.File.ReadAllTextAsync (FullPath), Encoding.UTF8);
		}

		public override string ToString () => $"{FileSystem.Scheme}:{FullPath}";
	}
}
