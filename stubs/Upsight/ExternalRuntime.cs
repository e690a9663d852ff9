// Stand-in for the engine's external runtime: the IDE's files are kept under the deployment
// folder in the application's data, RUN builds the C# files with Roslyn against the platform's
// assemblies and hands the build errors, or the running app, to the visualizer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Mono.Cecil;
using Mono.Debuggee.Soft;
using NInterpret;

namespace Upsight
{
	public interface IExecutionVisualizer
	{
		void VisualizeRunResults (RunResults rr, BuildResults br, Tuple<string, FileRef>[] otherFiles, string focusTypeFullName);
		void StopVisualizing ();
	}

	public interface IExternalVisualizer : IExecutionVisualizer
	{
		void VisualizeBuildErrors (SolutionBuildMessage[] diagnostics);
	}

	public class RunResults
	{
		public RunResults (Interpreter interpreter) { Interpreter = interpreter; }
		public Interpreter Interpreter { get; }
	}

	public class BuildResults
	{
		public BuildResults (InterpretedAssembly[] assemblies) { ProjectAAssemblies = assemblies; }
		public InterpretedAssembly[] ProjectAAssemblies { get; }
	}

	public static class ExternalBuildController
	{
		/// <summary>
		/// Where the IDE's files are kept, in the application's data.
		/// </summary>
		public static string DeploymentFolder => Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
			Assembly.GetEntryAssembly ()?.GetName ().Name ?? "Player", "Deployments");

		public static Task DeleteExternalFilesAsync ()
		{
			return Task.Run (() => {
				if (Directory.Exists (DeploymentFolder))
					Directory.Delete (DeploymentFolder, true);
			});
		}
	}

	public class ExternalRuntime : Mono.Debuggee.Soft.Runtime
	{
		static ExternalRuntime current;

		readonly Workspace workspace;
		readonly string appId, appName;
		readonly EndPoint endPoint;
		readonly IExternalVisualizer visualizer;
		readonly Dictionary<string, string> hashes = new Dictionary<string, string> ();
		SolutionFileRef[] files = new SolutionFileRef [0];

		public ExternalRuntime (Workspace workspace, string appId, string appName, EndPoint endPoint, IExternalVisualizer visualizer, Thread mainThread)
		{
			this.workspace = workspace;
			this.appId = appId;
			this.appName = appName;
			this.endPoint = endPoint;
			this.visualizer = visualizer;
			current = this;
		}

		public bool IsStarted { get; private set; }

		/// <summary>
		/// Stops the app that runs now, if any.
		/// </summary>
		public static void Stop ()
		{
			current?.Solution_Stop ();
		}

		public override string VM_GetVersion () => $"{appName} {typeof (ExternalRuntime).Assembly.GetName ().Version}";

		public override Dictionary<string, string> Solution_GetDeviceInfo ()
		{
			return new Dictionary<string, string> {
				{ "AppId", appId },
				{ "AppName", appName },
				{ "EndPoint", endPoint?.ToString () ?? "" },
			};
		}

		/// <summary>
		/// Keeps the solution's files; answers those whose content is missing or changed.
		/// </summary>
		public override SolutionFileRef[] Solution_SetFiles (long solution, SolutionFileRef[] files)
		{
			this.files = files;
			lock (hashes) {
				return files.Where (f => !f.Flags.HasFlag (SolutionFileFlags.Directory)
					&& (!File.Exists (PathOf (f)) || !hashes.TryGetValue (f.Path, out var hash) || hash != f.Hash)).ToArray ();
			}
		}

		public override void Solution_SetFileContents (long solution, SolutionFileRef file, SolutionFileFlags flags, byte[] data)
		{
			var path = PathOf (file);
			if (flags.HasFlag (SolutionFileFlags.Directory)) {
				Directory.CreateDirectory (path);
				return;
			}
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllBytes (path, data);
			lock (hashes)
				hashes [file.Path] = file.Hash;
		}

		static string PathOf (SolutionFileRef file) => Path.Combine (ExternalBuildController.DeploymentFolder, file.Path.Replace ('\\', '/'));

		public override SolutionRunResult Solution_Run (long solution, string[] targets)
		{
			var sources = files.Where (f => Path.GetExtension (f.Path) == ".cs").ToList ();
			var trees = sources.Select (f => CSharpSyntaxTree.ParseText (File.ReadAllText (PathOf (f)), path: f.Path)).ToList ();
			var references = workspace.LoadedAssemblies.Value.Paths.Select (p => MetadataReference.CreateFromFile (p));
			var name = "App" + Guid.NewGuid ().ToString ("N");
			var compilation = CSharpCompilation.Create (name, trees, references,
				new CSharpCompilationOptions (OutputKind.DynamicallyLinkedLibrary, nullableContextOptions: NullableContextOptions.Disable));

			var image = new MemoryStream ();
			var emit = compilation.Emit (image);
			var messages = emit.Diagnostics
				.Where (d => d.Severity == DiagnosticSeverity.Error || d.Severity == DiagnosticSeverity.Warning)
				.Select (d => {
					var span = d.Location.GetLineSpan ();
					return new SolutionBuildMessage {
						Kind = d.Severity == DiagnosticSeverity.Error ? SolutionBuildMessageKind.Error : SolutionBuildMessageKind.Warning,
						Message = $"{d.Id}: {d.GetMessage ()}",
						FilePath = span.Path ?? "",
						Line = span.StartLinePosition.Line + 1,
						Column = span.StartLinePosition.Character + 1,
					};
				}).ToArray ();

			if (!emit.Success) {
				visualizer.VisualizeBuildErrors (messages);
				return new SolutionRunResult { Messages = messages };
			}

			var bytes = image.ToArray ();
			var resolver = new DefaultAssemblyResolver ();
			foreach (var dir in workspace.LoadedAssemblies.Value.Paths.Select (Path.GetDirectoryName).Distinct ())
				resolver.AddSearchDirectory (dir);
			var definition = AssemblyDefinition.ReadAssembly (new MemoryStream (bytes), new ReaderParameters { AssemblyResolver = resolver });
			var assembly = new InterpretedAssembly (definition, Assembly.Load (bytes));
			var interpreter = new Interpreter (assembly);

			var otherFiles = files
				.Where (f => !f.Flags.HasFlag (SolutionFileFlags.Directory) && Path.GetExtension (f.Path) != ".cs")
				.Select (f => Tuple.Create (Path.GetExtension (f.Path) == ".storyboard" ? "InterfaceDefinition" : "None",
					FileRef.File (new FileSystemRef ("File", ExternalBuildController.DeploymentFolder), f.Path.Replace ('\\', '/'))))
				.ToArray ();
			var focus = targets.FirstOrDefault ();

			IsStarted = true;
			visualizer.VisualizeRunResults (new RunResults (interpreter), new BuildResults (new [] { assembly }), otherFiles, focus);
			return new SolutionRunResult { Messages = messages };
		}

		public override void Solution_Stop ()
		{
			if (!IsStarted)
				return;
			IsStarted = false;
			visualizer.StopVisualizing ();
		}
	}
}
