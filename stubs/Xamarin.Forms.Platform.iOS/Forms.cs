// Stand-in for Xamarin.Forms' iOS platform: gives Xamarin.Forms its platform services on the
// stand-in iOS host, shows pages through view controllers that answer the touch screen (look, tap,
// back), and shows alerts and action sheets until a tap answers them. What a person would see
// appear is written as one line to standard output: that is this host's screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Foundation;
using UIKit;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class PageExtensions
	{
		/// <summary>
		/// The controller of the page's registered renderer, or of a plain page renderer.
		/// </summary>
		public static UIViewController CreateViewController (this Page page)
		{
			var renderer = Registrar.Registered.GetHandlerForObject<Platform.iOS.IVisualElementRenderer> (page) ?? new Platform.iOS.PageRenderer ();
			renderer.SetElement (page);
			return renderer.ViewController;
		}
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute (Type handler, Type target)
			: base (handler, target)
		{
		}
	}
}

namespace Xamarin.Forms.Platform.iOS
{
	public static class Forms
	{
		// MessagingCenter holds its subscribers weakly: this one lives as long as the program.
		static readonly object alertSubscriber = new object ();

		static bool initialized;

		public static void Init ()
		{
			if (initialized)
				return;
			initialized = true;
			Device.PlatformServices = new IOSPlatformServices ();
			// Always a phone in this stub, unlike Xamarin.Forms on iOS, which reports a tablet
			// when running on an iPad.
			Device.SetIdiom (TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider> ();
			Registrar.RegisterAll (new [] { typeof (ExportRendererAttribute) });

			MessagingCenter.Subscribe<Page, AlertArguments> (alertSubscriber, Page.AlertSignalName, (page, alert) => Present (
				UIAlertController.Create (alert.Title, alert.Message, UIAlertControllerStyle.Alert),
				(alert.Accept, () => alert.SetResult (true)),
				(alert.Cancel, () => alert.SetResult (false))));
			MessagingCenter.Subscribe<Page, ActionSheetArguments> (alertSubscriber, Page.ActionSheetSignalName, (page, sheet) => Present (
				UIAlertController.Create (sheet.Title, null, UIAlertControllerStyle.ActionSheet),
				(sheet.Buttons ?? new string [0]).Concat (new [] { sheet.Destruction, sheet.Cancel })
					.Select (b => (b, (Action)(() => sheet.SetResult (b)))).ToArray ()));
		}

		/// <summary>
		/// Shows the alert, with a button for each title given, over what is on top of the screen.
		/// </summary>
		static void Present (UIAlertController alert, params (string Title, Action Chosen)[] buttons)
		{
			foreach (var (title, chosen) in buttons.Where (b => b.Title != null))
				alert.AddAction (UIAlertAction.Create (title, UIAlertActionStyle.Default, _ => chosen ()));
			NSRunLoop.Main.BeginInvokeOnMainThread (() => UIApplication.SharedApplication.KeyWindow.TopViewController.PresentViewController (alert, true, null));
		}

		class SystemResourcesProvider : ISystemResourcesProvider
		{
			/// <summary>
			/// An empty dictionary here, while Xamarin.Forms on iOS fills it with the system text
			/// styles that Device.Styles names.
			/// </summary>
			public IResourceDictionary GetSystemResources () => new ResourceDictionary ();
		}

		class IOSPlatformServices : IPlatformServices
		{
			public bool IsInvokeRequired => !NSObject.IsMainThread;

			public string RuntimePlatform => Device.iOS;

			/// <summary>
			/// Fixed to Light here, while Xamarin.Forms on iOS reports Dark when the device is in
			/// dark mode.
			/// </summary>
			public OSAppTheme RequestedTheme => OSAppTheme.Light;

			public void BeginInvokeOnMainThread (Action action) => NSRunLoop.Main.BeginInvokeOnMainThread (action);

			public Ticker CreateTicker () => new TimerTicker ();

			public Assembly[] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();

			public string GetHash (string input) => GetMD5Hash (input);

			public string GetMD5Hash (string input) => string.Concat (MD5.HashData (Encoding.UTF8.GetBytes (input)).Select (b => b.ToString ("x2")));

			public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
			{
				switch (size) {
				case NamedSize.Micro: return 12;
				case NamedSize.Small: return 14;
				case NamedSize.Large: return 22;
				case NamedSize.Title: return 28;
				default: return 17;
				}
			}

			/// <summary>
			/// Color.Default for every name here, whereas Xamarin.Forms on iOS maps names to the
			/// system's colors.
			/// </summary>
			public Color GetNamedColor (string name) => Color.Default;

			public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => new HttpClient ().GetStreamAsync (uri, cancellationToken);

			/// <summary>
			/// Throws here, where Xamarin.Forms on iOS returns the app's isolated storage.
			/// </summary>
			public IIsolatedStorageFile GetUserStoreForApplication () => throw new NotSupportedException ("No isolated storage on this host.");

			/// <summary>
			/// Only writes a line here, while Xamarin.Forms on iOS hands the link to the system to
			/// open.
			/// </summary>
			public void OpenUriAction (Uri uri) => Console.WriteLine ("[screen] open: {0}", uri);

			public void StartTimer (TimeSpan interval, Func<bool> callback)
			{
				Timer timer = null;
				timer = new Timer (_ => BeginInvokeOnMainThread (() => {
					if (!callback ())
						timer.Dispose ();
				}), null, interval, interval);
			}

			public void QuitApplication () => Environment.Exit (0);

			/// <summary>
			/// Every view measures zero by zero here, while Xamarin.Forms on iOS asks the native
			/// view for its size.
			/// </summary>
			public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest (new Size (0, 0));
		}

		class TimerTicker : Ticker
		{
			Timer timer;

			protected override void EnableTimer ()
			{
				// A timer every 16 milliseconds drives animations here, while Xamarin.Forms on iOS
				// ticks with the display's refresh through CADisplayLink.
				timer = new Timer (_ => Device.BeginInvokeOnMainThread (() => SendSignals ()), null, 16, 16);
			}

			protected override void DisableTimer ()
			{
				timer?.Dispose ();
				timer = null;
			}
		}
	}

	public class FormsApplicationDelegate : UIApplicationDelegate
	{
		Application application;

		/// <summary>
		/// Shows the app's MainPage in a key window and starts the app, once.
		/// </summary>
		protected void LoadApplication (Application application)
		{
			if (this.application != null)
				return;
			this.application = application;
			Application.SetCurrentApplication (application);
			Window = new UIWindow { RootViewController = PageExtensions.CreateViewController (application.MainPage) };
			application.ModalPushed += (s, e) => Window.TopViewController.PresentViewController (e.Modal.CreateViewController (), true, null);
			application.ModalPopped += (s, e) => {
				var presenting = Window.RootViewController;
				while (presenting.PresentedViewController != null && (presenting.PresentedViewController as IVisualElementRenderer)?.Element != e.Modal)
					presenting = presenting.PresentedViewController;
				presenting.DismissViewController (true, null);
			};
			Window.MakeKeyAndVisible ();
			application.SendStart ();
		}
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement)
			: base (oldElement, newElement)
		{
		}
	}

	/// <summary>
	/// A renderer that shows a page through its view controller.
	/// </summary>
	public interface IVisualElementRenderer : IRegisterable
	{
		VisualElement Element { get; }
		UIViewController ViewController { get; }
		void SetElement (VisualElement element);
	}

	/// <summary>
	/// Shows a page: it appears with its controller and disappears with it; on a navigation page
	/// the pushed page appears and covers the one below, which appears again when it is popped.
	/// </summary>
	public class PageRenderer : UIViewController, IVisualElementRenderer
	{
		public VisualElement Element { get; private set; }

		public UIViewController ViewController => this;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			Element = element;
			element.IsPlatformEnabled = true;
			if (element is NavigationPage navigation) {
				// Each page on the stack has its controller, so its alerts show.
				foreach (var page in navigation.Navigation.NavigationStack)
					page.IsPlatformEnabled = true;
				navigation.Pushed += (s, e) => {
					e.Page.IsPlatformEnabled = true;
					var stack = navigation.Navigation.NavigationStack;
					if (stack.Count > 1)
						stack [stack.Count - 2].SendDisappearing ();
					Console.WriteLine ("[screen] push: {0}", Describe (e.Page));
					e.Page.SendAppearing ();
				};
				navigation.Popped += (s, e) => {
					Console.WriteLine ("[screen] pop: {0}", Describe (e.Page));
					e.Page.SendDisappearing ();
					navigation.CurrentPage?.SendAppearing ();
				};
			}
			OnElementChanged (new VisualElementChangedEventArgs (old, element));
		}

		protected virtual void OnElementChanged (VisualElementChangedEventArgs e)
		{
		}

		public override void ViewWillAppear (bool animated)
		{
			(Element as Page)?.SendAppearing ();
		}

		public override void ViewWillDisappear (bool animated)
		{
			(Element as Page)?.SendDisappearing ();
		}

		/// <summary>
		/// The page itself, or a navigation page's current page.
		/// </summary>
		static Page Shown (Page page)
		{
			while (page is NavigationPage navigation && navigation.CurrentPage != null)
				page = navigation.CurrentPage;
			return page;
		}

		internal static string Describe (Page page)
		{
			page = Shown (page);
			return string.IsNullOrEmpty (page?.Title) ? page?.GetType ().Name : $"{page.GetType ().Name} \"{page.Title}\"";
		}

		/// <summary>
		/// The shown page's visible texts in order, each with the text a tap names and what the
		/// tap does (null where a tap does nothing); a carousel shows its current page.
		/// </summary>
		IEnumerable<(string Shown, string Text, Action Tap)> Texts ()
		{
			var page = Shown (Element as Page);
			return page is CarouselPage carousel ? Texts (carousel.CurrentPage) : Texts (page);
		}

		static IEnumerable<(string Shown, string Text, Action Tap)> Texts (Element element)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				yield break;
			switch (element) {
			case Page page:
				foreach (var item in page.ToolbarItems)
					yield return ($"[{item.Text}]", item.Text, ((IMenuItemController)item).Activate);
				break;
			case Label label:
				var tap = label.GestureRecognizers.OfType<TapGestureRecognizer> ().FirstOrDefault ();
				yield return (tap == null ? label.Text : $"[{label.Text}]", label.Text, tap == null ? null : () => tap.SendTapped (label));
				yield break;
			case Button button:
				yield return ($"[{button.Text}]", button.Text, button.SendClicked);
				yield break;
			case Entry entry:
				yield return ($"entry: {entry.Text}", null, null);
				yield break;
			case TableView table:
				foreach (var cell in table.Root.SelectMany (section => section))
					yield return Texts (cell, () => table.Model.RowSelected (cell));
				yield break;
			case ListView list:
				foreach (var (cell, index) in list.TemplatedItems.Select ((cell, index) => (cell, index)))
					yield return Texts (cell, () => list.NotifyRowTapped (index, cell));
				yield break;
			}
			foreach (var child in element.LogicalChildren)
				foreach (var text in Texts (child))
					yield return text;
		}

		static (string Shown, string Text, Action Tap) Texts (Cell cell, Action tap)
		{
			if (cell is SwitchCell switchCell)
				return ($"{switchCell.Text}: {(switchCell.On ? "on" : "off")}", switchCell.Text, () => switchCell.On = !switchCell.On);
			var textCell = cell as TextCell;
			return (string.IsNullOrEmpty (textCell?.Detail) ? textCell?.Text : $"{textCell.Text} | {textCell.Detail}", textCell?.Text, tap);
		}

		public override IEnumerable<string> Look () => new [] { ToString () }.Concat (Texts ().Select (t => t.Shown));

		public override bool Tap (string text)
		{
			var tap = Texts ().FirstOrDefault (t => t.Text == text && t.Tap != null).Tap;
			tap?.Invoke ();
			return tap != null;
		}

		public override bool Back ()
		{
			if (!(Element is NavigationPage navigation) || navigation.Navigation.NavigationStack.Count < 2)
				return false;
			navigation.PopAsync ();
			return true;
		}

		public override string ToString () => Describe (Element as Page) ?? base.ToString ();
	}

	public class CarouselPageRenderer : PageRenderer
	{
		public CarouselPageRenderer ()
		{
			View.AddSubview (new UIScrollView { PagingEnabled = true });
		}
	}

	public class CellRenderer : IRegisterable
	{
		public virtual UITableViewCell GetCell (Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			return reusableCell ?? new UITableViewCell ();
		}
	}

	public class SwitchCellRenderer : CellRenderer
	{
		public override UITableViewCell GetCell (Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			var cell = base.GetCell (item, reusableCell, tv);
			cell.TextLabel.Text = (item as SwitchCell)?.Text;
			return cell;
		}
	}
}
