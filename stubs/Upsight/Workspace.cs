// Stand-in for the engine's workspace: a .csx script project runs with Roslyn scripting.
using System;
using System.Threading.Tasks;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.FSharp.Core;

namespace Upsight
{
	public class WorkspaceData
	{
		public static WorkspaceData EmptyWithoutAutoRun { get; } = new WorkspaceData ();
	}

	public class Workspace
	{
		FileRef project, startupProject;

		public Workspace (WorkspaceData data, AppSettings settings, IUpsightPlatform platform, Lazy<LoadedAssemblies> loadedAssemblies)
		{
			LoadedAssemblies = loadedAssemblies;
		}

		public Lazy<LoadedAssemblies> LoadedAssemblies { get; }

		public Task OpenProjectAsync (FileRef file)
		{
			project = file;
			return Task.CompletedTask;
		}

		public void SetStartupProject (FileRef file)
		{
			if (file != project)
				throw new InvalidOperationException ($"{file} is not an open project.");
			startupProject = file;
		}

		/// <summary>
		/// Runs the startup project, a C# script, to its end.
		/// </summary>
		public void RunStartupProject (FSharpOption<IExecutionVisualizer> visualizer)
		{
			var code = startupProject.ReadTextAsync ().Result.Item1;
			CSharpScript.RunAsync (code).Wait ();
		}
	}
}
