/*
 * Base for platform visualizers that display a program's run results and report messages.
 * VisualizeRunResults ranks the interpreted types of the built assemblies, picks the best positive
 * rank, and then, on the main thread, hooks the interpreter's unhandled-exception event and passes
 * the type to VisualizeType. Build errors, exceptions and other messages all go through Alert,
 * which pops up a toast depending on settings and reports to Log when one is set. Subclasses
 * supply main-thread dispatch, type ranking, display and toast permission.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using Microsoft.FSharp.Control;

using Mono.Cecil;
using Mono.Debuggee.Soft;

using NInterpret;

using Upsight;

using Xamarin.Forms;

using Plugin.Toasts;

namespace Player
{
	public abstract class Visualizer : IExternalVisualizer, IExecutionVisualizer
	{
		/// <summary>
		/// ConnectionController passes whatever instance is stored here to each runtime it creates.
		/// </summary>
		public static Visualizer Shared;
		/// <summary>
		/// The interpreter whose unhandled-exception event is currently hooked, so the handler can
		/// be moved to the next run.
		/// </summary>
		Interpreter exceptionsInterp = null;

		RunResults visualizedRunResults;

		Log log;
		public Log Log { get => log; set => log = value; }

		protected abstract void OnMainThread (Action action);

		public void VisualizeRunResults (RunResults rr, BuildResults br,
			Tuple<string, FileRef>[] otherFiles,
			string focusTypeFullName)
		{
			visualizedRunResults = rr;

			// With no focus type, the subclass ranks the types; with one, only the type whose full
			// name matches scores 1000 and all others score 0.
			Func<TypeDefinition, int> rank =
				string.IsNullOrWhiteSpace (focusTypeFullName)
				? new Func<TypeDefinition, int> (t => RankAppStartType (t))
				: new Func<TypeDefinition, int> (t => t.FullName == focusTypeFullName ? 1000 : 0);

			// Types ranked zero or below are dropped and the highest rank wins; for example, ranks
			// 0, 5 and 3 select the type ranked 5.
			var vtype = (from a in br.ProjectAAssemblies
						 from at in a.MainModule.Types.Values
						 let it = at as AType.InterpretedType
						 where it != null
						 let t = it.Item.Definition
						 select new {
							 t = t,
							 r = rank (t)
						 }).Where (tr => tr.r > 0).OrderByDescending (tr => tr.r).Select (tr => tr.t).FirstOrDefault ();

			if (vtype != null) {
				OnMainThread (() => {
					try {
						if (exceptionsInterp != null) {
							// Removing with a new delegate works because delegates to the same
							// method and target compare equal; exceptions from the earlier run
							// then stop raising alerts.
							exceptionsInterp.UnhandledException.RemoveHandler (new FSharpHandler<Exception> (HandleUnhandledException));
						}
						exceptionsInterp = rr.Interpreter;
						exceptionsInterp.UnhandledException.AddHandler (new FSharpHandler<Exception> (HandleUnhandledException));
						Console.WriteLine ("Visualize {0} using {1}", vtype, exceptionsInterp);
						VisualizeType (rr, otherFiles, vtype);
					}
					catch (Exception ex) {
						AlertError ("Visualization Error", ex, LogType.Runtime);
					}
				});
			}
			else if (string.IsNullOrWhiteSpace (focusTypeFullName)) {
				AlertError ("Missing Application", "Could not find the application class.", LogType.Compile);
			}
			else {
				AlertError ("Missing Type", $"Could not find the type `{focusTypeFullName}`.", LogType.Compile);
			}
		}

		protected abstract int RankAppStartType (TypeDefinition td);

		protected abstract void VisualizeType (RunResults rr, Tuple<string, FileRef>[] otherFiles, TypeDefinition td);

		public void StopVisualizing ()
		{
			OnMainThread (() => {
				try {
					DismissVisualizer ();
				}
				catch (Exception ex) {
					Log?.Report (LogLevel.Error, "Failed to Stop Visualizing", ex.ToString (), LogType.Runtime, LogDisplay.None);
				}
			});
		}

		protected virtual void DismissVisualizer ()
		{
		}

		public void VisualizeBuildErrors (SolutionBuildMessage[] diagnostics)
		{
			// Only errors are shown, each one prefixed with a mark and joined by newlines;
			// warnings alone or an empty array show nothing.
			var errors = from d in diagnostics
						 where d.Kind == SolutionBuildMessageKind.Error
						 select "❌ " + d.Message;
			var msgs = errors.ToList ();
			if (msgs.Count > 0) {
				var msg = string.Join ("\n", msgs);
				AlertError ("Build Error", msg, LogType.Compile);
			}
		}

		public void AlertError (string title, string message, LogType type, LogDisplay display = LogDisplay.PopUp | LogDisplay.HomeScreen)
		{
			Alert (LogLevel.Error, title, message, type, display);
		}
		public void AlertSuccess (string title, string message, LogType type = LogType.Information, LogDisplay display = LogDisplay.PopUp | LogDisplay.HomeScreen)
		{
			Alert (LogLevel.Success, title, message, type, display);
		}

		void Alert (LogLevel level, string title, string message, LogType type, LogDisplay display)
		{
			OnMainThread (() => {
				// Settings can suppress the popup for compile or runtime messages, but the log
				// still receives the message with the requested display flags.
				bool showPopup = display.HasFlag (LogDisplay.PopUp);
				if (type == LogType.Compile && !Settings.PopUpCompileErrors) {
					showPopup = false;
				}
				else if (type == LogType.Runtime && !Settings.PopUpRuntimeErrors) {
					showPopup = false;
				}
				if (showPopup) {
					WithToastPermission (() => {
						var alert = DependencyService.Get<IToastNotificator> ();
						var notification = new NotificationOptions { Title = title, Description = message, ClearFromHistory = true };
						// A failed toast does not stop the message from being logged below.
						try {
							alert.Notify (notification);
						}
						catch (Exception) {
						}
					});
				}
				Log?.Report (level, title, message, type, display);
			});
		}

		protected abstract void WithToastPermission (Action k);

		void HandleUnhandledException (object sender, Exception ex)
		{
			AlertError ("Uncaught Exception", ex, LogType.Runtime);
		}

		public void AlertError (string title, Exception e, LogType type = LogType.Runtime, LogDisplay display = LogDisplay.PopUp | LogDisplay.HomeScreen)
		{
			// Only the innermost exception is shown, for example "Connection refused
			// (SocketException)", while the console receives the full chain; cancellations are not
			// alerted.
			var inner = e;
			while (inner.InnerException != null) {
				inner = inner.InnerException;
			}
			if (inner is OperationCanceledException) { return; }
			if (inner is System.Threading.Tasks.TaskCanceledException) { return; }
			var msg = inner.Message + " (" + inner.GetType ().Name + ")";
			Console.WriteLine (e);
			Alert (LogLevel.Error, title, msg, type, display);
		}

		protected bool HasBaseType (TypeReference tr, string baseFullName)
		{
			// Walks the base chain by resolving each reference; the type itself counts as a match,
			// and the walk stops with false at System.Object or at a type that cannot be resolved.
			if (tr == null) {
				return false;
			}
			var fn = tr.FullName;
			if (fn == baseFullName) {
				return true;
			}
			if (fn == "System.Object") {
				return false;
			}
			var td = tr.Resolve ();
			if (td == null) {
				return false;
			}
			return HasBaseType (td.BaseType, baseFullName);
		}

		protected bool HasDeclaredMethod (TypeDefinition td, string name, params Type[] paramTypes)
		{
			if (td == null) {
				return false;
			}
			// Only methods declared on td are checked, matching by name, exact parameter count and
			// each parameter's full type name; for example, "OnStart" with no types matches a
			// parameterless OnStart.
			foreach (var m in td.Methods) {
				if (m.Name != name) {
					continue;
				}
				if (paramTypes.Length != m.Parameters.Count) {
					continue;
				}
				var ok = m.Parameters.Zip (paramTypes, (x, y) => x.ParameterType.FullName == y.FullName).All (f => f);
				if (!ok) {
					continue;
				}
				return true;
			}
			return false;
		}
	}
}
