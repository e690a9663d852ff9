/*
 * Runs a one-line script once in the background. On a thread-pool thread it writes the script into
 * an in-memory file system, opens it as a project, makes it the startup project and runs it with
 * no visualizer. Blocking Wait calls keep these steps in order, and any exception is printed to
 * the console.
 */
using System;
using System.Threading;
using Upsight;
using Microsoft.FSharp.Core;

namespace Player
{
    public class WarmupBuild
    {
        public static void Run(Workspace workspace)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    const string warmupFile = "Warmup.csx";
                    const string warmupDirectory = "Warmup";
                    const string memoryScheme = "Memory";

                    var warmupRoot = new FileSystemRef(memoryScheme, warmupDirectory);
                    var warmupScript = FileRef.File(warmupRoot, warmupFile);

                    warmupScript.WriteTextAsync("System.Console.WriteLine(\"Warmup complete\");", System.Text.Encoding.UTF8).Wait();

                    workspace.OpenProjectAsync(warmupScript).Wait();

                    workspace.SetStartupProject(warmupScript);
                    workspace.RunStartupProject(FSharpOption<IExecutionVisualizer>.None);
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"WARMUP FAILED: {ex}");
                }
            });
        }
    }
}
