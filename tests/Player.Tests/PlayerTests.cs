using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Foundation;
using Mono.Debuggee.Soft;
using Player;
using Player.Converters;
using Player.Pages;
using Player.ViewModel;
using UIKit;
using Xamarin.Forms;
using Xunit;

namespace Player.Tests
{
	/// <summary>
	/// The Player booted once through the stand-in host, as the program starts, with its data in a
	/// folder of its own; what it writes to standard output is kept as its screen, and lines typed
	/// on its standard input are the person's hand.
	/// </summary>
	public class PlayerHost : TextWriter
	{
		static readonly Lazy<PlayerHost> shared = new Lazy<PlayerHost> (() => new PlayerHost ());
		public static PlayerHost Shared => shared.Value;

		readonly TextWriter console = Console.Out;
		readonly StringBuilder output = new StringBuilder ();
		readonly System.Collections.Concurrent.BlockingCollection<string> input = new System.Collections.Concurrent.BlockingCollection<string> ();
		public readonly string Root = Path.Combine (Path.GetTempPath (), "player-tests-" + Guid.NewGuid ().ToString ("N"));
		public App App { get; private set; }

		PlayerHost ()
		{
			Environment.SetEnvironmentVariable ("HOME", Root);
			Environment.SetEnvironmentVariable ("XDG_CONFIG_HOME", Path.Combine (Root, "config"));
			Environment.SetEnvironmentVariable ("XDG_DATA_HOME", Path.Combine (Root, "data"));
			Environment.SetEnvironmentVariable ("PLAYER_CAMERA_IMAGE", Camera);
			Directory.CreateDirectory (Root);
			// The app deletes the IDE's old files as it starts: once this folder is gone, no
			// test's files can go with them.
			Directory.CreateDirectory (Upsight.ExternalBuildController.DeploymentFolder);
			Console.SetOut (this);
			Console.SetIn (new Hand (input));
			Assert.NotNull (typeof (Player.iOS.PlayerApp).Assembly);
			new Thread (() => UIApplication.Main (new string [0], "PlayerApp", "AppDelegate")) { IsBackground = true }.Start ();
			WaitFor (() => Output.Contains ("[screen] window: PlayerPage") && !Directory.Exists (Upsight.ExternalBuildController.DeploymentFolder));
			App = OnMain (() => (App)Application.Current);
		}

		public string Camera => Path.Combine (Root, "camera.pgm");

		public override Encoding Encoding => Encoding.UTF8;

		public override void Write (char value)
		{
			lock (output)
				output.Append (value);
			console.Write (value);
		}

		/// <summary>
		/// Types a line on the device's standard input, as a person does.
		/// </summary>
		public void Type (string line) => input.Add (line);

		class Hand : TextReader
		{
			readonly System.Collections.Concurrent.BlockingCollection<string> lines;

			public Hand (System.Collections.Concurrent.BlockingCollection<string> lines) => this.lines = lines;

			public override string ReadLine () => lines.Take ();
		}

		public string Output {
			get { lock (output) return output.ToString (); }
		}

		/// <summary>
		/// What is written to the screen from now on.
		/// </summary>
		public Func<string> ScreenFromNow ()
		{
			var start = Output.Length;
			return () => Output.Substring (start);
		}

		public static T OnMain<T> (Func<T> f)
		{
			var result = default (T);
			NSRunLoop.Main.InvokeOnMainThread (() => result = f ());
			return result;
		}

		public static void OnMain (Action a) => NSRunLoop.Main.InvokeOnMainThread (a);

		public static void WaitFor (Func<bool> condition, int seconds = 60)
		{
			var end = DateTime.UtcNow.AddSeconds (seconds);
			while (!OnMain (condition)) {
				Assert.True (DateTime.UtcNow < end, "timed out waiting");
				Thread.Sleep (50);
			}
		}

		public PlayerPage PlayerPage => OnMain (() => (PlayerPage)((NavigationPage)App.MainPage).RootPage);
		public PlayerViewModel ViewModel => OnMain (() => (PlayerViewModel)PlayerPage.BindingContext);

		public static void Click (Page page, string text)
		{
			OnMain (() => page.LogicalChildren.OfType<Element> ().SelectMany (Descendants).OfType<Button> ().First (b => b.Text == text).SendClicked ());
		}

		static IEnumerable<Element> Descendants (Element e) => new [] { e }.Concat (e.LogicalChildren.SelectMany (Descendants));

		/// <summary>
		/// A camera picture of a QR code, as a binary graymap.
		/// </summary>
		public void ShowToCamera (string text)
		{
			var matrix = new ZXing.QrCode.QRCodeWriter ().encode (text, ZXing.BarcodeFormat.QR_CODE, 200, 200);
			var pgm = new List<byte> (Encoding.ASCII.GetBytes ($"P5\n{matrix.Width} {matrix.Height}\n255\n"));
			for (int y = 0; y < matrix.Height; y++)
				for (int x = 0; x < matrix.Width; x++)
					pgm.Add (matrix [x, y] ? (byte)0 : (byte)255);
			File.WriteAllBytes (Camera, pgm.ToArray ());
		}
	}

	[CollectionDefinition ("Player", DisableParallelization = true)]
	public class PlayerCollection
	{
	}

	[Collection ("Player")]
	public class PlayerTests
	{
		readonly PlayerHost host = PlayerHost.Shared;

		[Fact]
		public void StartShowsPlayerPageAndWarmsUp ()
		{
			Assert.IsType<PlayerNavigationPage> (host.App.MainPage);
			Assert.Contains ("[screen] window: PlayerPage \"Xamarin Live Player\"", host.Output);
			PlayerHost.WaitFor (() => host.Output.Contains ("Warmup complete"), 120);
			Assert.Equal ("Pair Live Player", host.ViewModel.PairButtonText);
		}

		[Fact]
		public void FirstRunWizardGoesBackAndForthAndFinishClearsBothFlags ()
		{
			PlayerHost.WaitFor (() => host.App.MainPage.Navigation.ModalStack.OfType<IntroPage> ().Any ());
			var intro = PlayerHost.OnMain (() => host.App.MainPage.Navigation.ModalStack.OfType<IntroPage> ().Single ());
			Assert.True (Settings.InFirstRunWizard);
			Page Selected () => PlayerHost.OnMain (() => (Page)intro.SelectedItem);

			PlayerHost.Click (intro.Children [0], "Next");
			Assert.Same (intro.FindByName<ContentPage> ("PageLiveRun"), Selected ());
			PlayerHost.Click (Selected (), "Back");
			Assert.Same (intro.Children [0], Selected ());
			for (int i = 0; i < 5; i++)
				PlayerHost.Click (Selected (), "Next");
			Assert.Same (intro.FindByName<ContentPage> ("PageEnable"), Selected ());

			var screen = host.ScreenFromNow ();
			PlayerHost.Click (Selected (), "Finish");
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] dismiss: IntroPage"));
			Assert.False (Settings.InFirstRunWizard);
			Assert.False (Settings.FirstRun);
		}

		[Fact]
		public void CodePageShowsTheStoredCodeAndHandsItOn ()
		{
			var screen = host.ScreenFromNow ();
			var page = PlayerHost.OnMain (() => new CodePage ());
			PlayerHost.OnMain (() => host.PlayerPage.Navigation.PushModalAsync (page));

			Assert.Contains ("[screen] present: CodePage", screen ());
			Assert.Equal (Settings.SecretCode, page.FindByName<Label> ("LabelCode").Text);
			Assert.Equal (Settings.SecretCode, App.ConnectionController.SecretCode);
			Assert.Equal (Mono.Debuggee.Soft.SecretCode.ValidLength, Settings.SecretCode.Length);

			PlayerHost.Click (page, "Close");
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] dismiss: CodePage"));
		}

		[Fact]
		public void ScannedCodeBecomesTheCodeAndAnInvalidOneAlerts ()
		{
			var screen = host.ScreenFromNow ();
			host.ShowToCamera ("TOO-LONG-CODE");
			PlayerHost.OnMain (() => host.ViewModel.ScanCommand.Execute (null));
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] alert: Invalid Code"));
			var scanner = PlayerHost.OnMain (() => host.App.MainPage.Navigation.ModalStack.OfType<NewScannerPage> ().Single ());
			// Scanning resumes once the alert is answered, and a valid code is read.
			host.ShowToCamera ("QR12CD");
			host.Type ("tap OK");
			PlayerHost.WaitFor (() => host.ViewModel.Code == "QR12CD");
			Assert.Equal ("QR12CD", Settings.SecretCode);
			Assert.Equal ("QR12CD", App.ConnectionController.SecretCode);
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] dismiss: NewScannerPage"));
			Assert.False (PlayerHost.OnMain (() => scanner.FindByName<ZXing.Net.Mobile.Forms.ZXingScannerView> ("ScannerView").IsScanning));
			File.Delete (host.Camera);

			// The scanner page scans again when the person comes back from its Logs.
			var scannerPage = PlayerHost.OnMain (() => new ScannerPage ());
			var view = PlayerHost.OnMain (() => ((Grid)scannerPage.Content).Children.OfType<ZXing.Net.Mobile.Forms.ZXingScannerView> ().Single ());
			PlayerHost.OnMain (() => host.PlayerPage.Navigation.PushAsync (scannerPage));
			PlayerHost.OnMain (() => scannerPage.OverflowCommand.Execute (null));
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] action sheet: Xamarin Live Player"));
			host.Type ("tap Logs");
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] push: LogPage"));
			Assert.False (PlayerHost.OnMain (() => view.IsScanning));
			PlayerHost.OnMain (() => scannerPage.Navigation.PopAsync ());
			PlayerHost.WaitFor (() => view.IsScanning);
			PlayerHost.OnMain (() => host.PlayerPage.Navigation.PopAsync ());
		}

		[Fact]
		public void DebuggerConnectingPairsAndLosingItIsAnError ()
		{
			Assert.NotEmpty (Settings.SecretCode);
			var socket = new System.Net.Sockets.Socket (System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
			socket.Connect ("127.0.0.1", 37847);
			var debugger = new TestDebugger (socket);
			debugger.Connect ();
			PlayerHost.WaitFor (() => host.ViewModel.PairingStatus == PairingStatus.Paired);
			Assert.True (host.ViewModel.IsConnected);

			debugger.ForceDisconnect ();
			PlayerHost.WaitFor (() => host.ViewModel.PairingStatus == PairingStatus.Error);
			Assert.False (host.ViewModel.IsConnected);
		}

		static TestDebugger ConnectIde ()
		{
			var socket = new System.Net.Sockets.Socket (System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
			socket.Connect ("127.0.0.1", 37847);
			var ide = new TestDebugger (socket);
			ide.Connect ();
			return ide;
		}

		static void SendFiles (TestDebugger ide, params (string Path, string Text)[] files)
		{
			var refs = files.Select (f => new SolutionFileRef { Path = f.Path, Hash = f.Text.GetHashCode ().ToString () }).ToArray ();
			var asked = ide.Request (CommandSet.SOLUTION, (int)CmdSolution.SET_FILES, w => { w.WriteId (1); w.WriteInt (refs.Length); foreach (var r in refs) r.Write (w); });
			Assert.Equal (files.Length, asked.ReadInt ());
			foreach (var (path, text) in files) {
				var data = Encoding.UTF8.GetBytes (text);
				ide.Request (CommandSet.SOLUTION, (int)CmdSolution.SET_FILE_CONTENTS, w => { w.WriteId (1); refs.First (r => r.Path == path).Write (w); w.WriteInt (0); w.WriteInt (data.Length); w.WriteBytes (data); });
			}
		}

		static PacketReader Run (TestDebugger ide, params string[] targets) => ide.Request (CommandSet.SOLUTION, (int)CmdSolution.RUN, w => { w.WriteId (1); w.WriteInt (targets.Length); foreach (var t in targets) w.WriteString (t); });

		[Fact]
		public void IdeFilesBuildAndTheAppIsShownUntilStopped ()
		{
			var ide = ConnectIde ();
			SendFiles (ide, ("App.cs", "class App : Xamarin.Forms.Application { public App () { MainPage = new Xamarin.Forms.ContentPage { Title = 42 }; } }"));
			var bad = Run (ide);
			Assert.Equal (1, bad.ReadInt ());
			Assert.Equal ((byte)SolutionBuildMessageKind.Error, bad.ReadByte ());
			Assert.StartsWith ("CS0029", bad.ReadString ());
			Assert.Equal ("App.cs", bad.ReadString ());
			PlayerHost.WaitFor (() => App.Log.Entries.Any (e => e.Title == "Build Error" && e.Message.Contains ("CS0029")));

			var screen = host.ScreenFromNow ();
			// The app's protected OnStart runs before its page is shown.
			SendFiles (ide, ("App.cs", "class App : Xamarin.Forms.Application { public App () { MainPage = new Xamarin.Forms.ContentPage (); } protected override void OnStart () { MainPage.Title = \"Hello Live\"; } }"));
			Assert.Equal (0, Run (ide).ReadInt ());
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] present: ContentPage \"Hello Live\""));

			ide.Request (CommandSet.SOLUTION, (int)CmdSolution.STOP);
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] dismiss: ContentPage \"Hello Live\""));
			ide.ForceDisconnect ();
		}

		[Fact]
		public void RunTargetIsShownAloneAndAMissingOneIsLogged ()
		{
			var ide = ConnectIde ();
			SendFiles (ide, ("Focus.cs", "namespace Live { class App : Xamarin.Forms.Application { public App () { MainPage = new Xamarin.Forms.ContentPage { Title = \"Whole App\" }; } }\n" +
				"class Hello : Xamarin.Forms.ContentPage { public Hello () { Title = \"Hello Focus\"; } } }"));
			var screen = host.ScreenFromNow ();
			Assert.Equal (0, Run (ide, "Live.Hello").ReadInt ());
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] present: Hello \"Hello Focus\""));
			Assert.DoesNotContain ("Whole App", screen ());

			Assert.Equal (0, Run (ide, "Live.Nowhere").ReadInt ());
			PlayerHost.WaitFor (() => App.Log.Entries.Any (e => e.Title == "Missing Type" && e.Message.Contains ("Live.Nowhere")));
			ide.Request (CommandSet.SOLUTION, (int)CmdSolution.STOP);
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] dismiss: Hello \"Hello Focus\""));
			ide.ForceDisconnect ();
		}

		[Fact]
		public void StoryboardAppGetsItsInitialControllerInAWindow ()
		{
			var ide = ConnectIde ();
			var screen = host.ScreenFromNow ();
			SendFiles (ide,
				("AppDelegate.cs", "[Foundation.Register (\"AppDelegate\")] public class AppDelegate : UIKit.UIApplicationDelegate { public override UIKit.UIWindow Window { get; set; } }\n" +
					"[Foundation.Register (\"ViewController\")] public class ViewController : UIKit.UIViewController { public ViewController () { Title = \"Hello Storyboard\"; } }"),
				("Info.plist", "<plist><dict><key>UIMainStoryboardFile</key><string>Main</string></dict></plist>"),
				("Main.storyboard", "<document initialViewController=\"vc1\"><scenes><scene sceneID=\"s1\"><objects><viewController id=\"vc1\" customClass=\"ViewController\" /></objects></scene></scenes></document>"));
			Assert.Equal (0, Run (ide).ReadInt ());
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] window: Hello Storyboard"));

			ide.Request (CommandSet.SOLUTION, (int)CmdSolution.STOP);
			PlayerHost.WaitFor (() => screen ().Contains ("[screen] window: PlayerPage"));
			ide.ForceDisconnect ();
		}

		[Fact]
		public void ClearCacheDeletesTheDeployedFiles ()
		{
			var deployed = Path.Combine (Upsight.ExternalBuildController.DeploymentFolder, "App.cs");
			Directory.CreateDirectory (Path.GetDirectoryName (deployed));
			File.WriteAllText (deployed, "class App {}");
			var about = PlayerHost.OnMain (() => new AboutPage ());

			PlayerHost.OnMain (() => about.DeleteExternalFilesCommand.Execute (null));

			PlayerHost.WaitFor (() => !Directory.Exists (Upsight.ExternalBuildController.DeploymentFolder));
			PlayerHost.WaitFor (() => about.FindByName<Label> ("LabelClearCache").IsVisible);
		}

		[Fact]
		public void SettingsSwitchesAreSavedWhenThePageIsLeft ()
		{
			var compile = Settings.PopUpCompileErrors;
			var page = PlayerHost.OnMain (() => new SettingsPage ());
			PlayerHost.OnMain (() => host.PlayerPage.Navigation.PushAsync (page));
			var cell = PlayerHost.OnMain (() => ((TableView)page.Content).Root [0].OfType<SwitchCell> ().First (c => c.Text == "Show Compile Errors"));

			PlayerHost.OnMain (() => cell.On = !compile);
			Assert.Equal (compile, Settings.PopUpCompileErrors);
			PlayerHost.OnMain (() => host.PlayerPage.Navigation.PopAsync ());

			PlayerHost.WaitFor (() => Settings.PopUpCompileErrors == !compile);
			Settings.PopUpCompileErrors = compile;
		}

		[Fact]
		public void LogEntriesPersistAndExportComposesAnEmail ()
		{
			var log = new Log ();
			log.Report (LogLevel.Error, "Build Error", "CS1002: ; expected", LogType.Compile, LogDisplay.HomeScreen);

			var reloaded = new Log ();
			reloaded.LoadLog ();
			Assert.Contains (reloaded.Entries, e => e.Title == "Build Error" && e.Message == "CS1002: ; expected" && e.Type == LogType.Compile);

			var screen = host.ScreenFromNow ();
			PlayerHost.OnMain (() => new LogsViewModel (new ContentPage ()).ExportLog (reloaded));
			var email = screen ().Split ('\n').Single (l => l.StartsWith ("[screen] email: Xamarin Live Player Logs"));
			var file = email.Substring (email.LastIndexOf (" | ") + 3).Trim ();
			Assert.Contains ("Title=Build Error", File.ReadAllText (file));

			reloaded.ClearLog ();
			var cleared = new Log ();
			cleared.LoadLog ();
			Assert.Empty (cleared.Entries);
		}

		[Fact]
		public void ConnectionTestFillsItsLinesAndVerdict ()
		{
			var vm = PlayerHost.OnMain (() => new ConnectionTestViewModel (new ContentPage ()));
			PlayerHost.OnMain (() => vm.StartTestCommand.Execute (null));
			PlayerHost.WaitFor (() => vm.IsBusy);
			PlayerHost.WaitFor (() => !vm.IsBusy);

			Assert.Matches ("^WiFi: turned (on|off)$", vm.WiFiTest);
			Assert.StartsWith ("IP: ", vm.IPTest);
			Assert.Matches ("^Server Access: (not )?reachable$", vm.AccessTest);
			var allGood = vm.WiFiTest.EndsWith ("on") && vm.IPTest.StartsWith ("IP: valid") && vm.AccessTest.EndsWith (": reachable");
			Assert.Equal (allGood ? PairingStatus.NeverPaired : PairingStatus.Error, vm.Status);
			Assert.Equal (allGood, vm.Error.StartsWith ("Everything looks good"));
		}

		[Fact]
		public void AlertsFollowThePopUpSettings ()
		{
			var screen = host.ScreenFromNow ();
			Settings.PopUpCompileErrors = false;
			Visualizer.Shared.AlertError ("Quiet compile", "hidden", LogType.Compile);
			Settings.PopUpCompileErrors = true;
			Visualizer.Shared.AlertError ("Loud compile", "shown", LogType.Compile);
			Settings.PopUpRuntimeErrors = false;
			Visualizer.Shared.AlertError ("Quiet runtime", "hidden", LogType.Runtime);
			Settings.PopUpRuntimeErrors = true;
			Visualizer.Shared.AlertError ("Loud runtime", new InvalidOperationException ("inner"), LogType.Runtime);
			Settings.PopUpCompileErrors = false;

			PlayerHost.WaitFor (() => App.Log.Entries.Any (e => e.Title == "Loud runtime"));
			Assert.Contains ("[screen] toast: Loud compile | shown", screen ());
			Assert.Contains ("[screen] toast: Loud runtime | inner (InvalidOperationException)", screen ());
			Assert.DoesNotContain ("[screen] toast: Quiet", screen ());
			Assert.Contains (App.Log.Entries, e => e.Title == "Quiet runtime");
		}

		[Fact]
		public void ConvertersFollowStatusAndPairing ()
		{
			var image = new StatusToImageConverter ();
			var text = new StatusToTextConverter ();
			var info = new StatusToInfoConverter ();
			string File (PairingStatus s) => ((FileImageSource)image.Convert (s, null, null, null)).File;
			string Text (PairingStatus s) => (string)text.Convert (s, null, null, null);
			string Info (PairingStatus s) => (string)info.Convert (s, null, null, null);

			Assert.Equal ("status_paired.png", File (PairingStatus.Paired));
			Assert.Equal ("status_pairing.png", File (PairingStatus.Pairing));
			Assert.Equal ("status_pairing_error.png", File (PairingStatus.Error));
			Assert.Equal ("status_never_paired.png", File (PairingStatus.PreviouslyPaired));

			var lastConnected = Settings.LastConnectedCode;
			Settings.LastConnectedCode = "";
			Assert.Equal ("Paired with", Text (PairingStatus.Paired));
			App.TriedPairingOnce = true;
			Assert.Equal ("Retrying pairing with", Text (PairingStatus.Pairing));
			Assert.Equal ("Couldn't pair with", Text (PairingStatus.Error));
			Assert.Equal ("Hang tight, pairing wont take long.", Info (PairingStatus.Pairing));
			Settings.LastConnectedCode = Settings.SecretCode;
			Assert.Equal ("Connected to", Text (PairingStatus.Paired));
			Assert.Equal ("Waiting for", Text (PairingStatus.Pairing));
			App.WasConnected = true;
			Assert.Equal ("Lost connection to", Text (PairingStatus.Error));
			App.WasConnected = false;
			Assert.Equal ("Unable to connect to", Text (PairingStatus.Error));
			Assert.Equal ("Pair with", Text (PairingStatus.None));
			Assert.Contains ($"on target '{Environment.MachineName} Player'", Info (PairingStatus.Paired));
			Assert.Equal ("", Info (PairingStatus.NeverPaired));
			Settings.LastConnectedCode = lastConnected;
		}
	}
}
