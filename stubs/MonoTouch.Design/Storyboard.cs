// Stand-in for the designer's storyboard parser: the scenes and their objects from the storyboard
// XML, view controllers made through the CustomClassManager for custom classes (else UIKit's),
// and the error of each object kept on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using MonoTouch.Design.Server;
using ObjCRuntime;
using UIKit;

namespace MonoTouch.Design.Server
{
	public class ParseContext
	{
		public ParseContext (object session, CustomClassManager customClasses, string xml)
		{
			Session = session;
			CustomClasses = customClasses;
			Xml = xml;
		}

		public object Session { get; }
		public CustomClassManager CustomClasses { get; }
		public string Xml { get; }
		public UIKitParser Parser { get; set; }
		public UIWindow Window { get; set; }
	}
}

namespace MonoTouch.Design
{
	public class CustomClassInfo
	{
		public CustomClassInfo (Type type, string name)
		{
			Type = type;
			Name = name;
		}

		public Type Type { get; }
		public string Name { get; }
		public Func<Class, object> Constructor { get; set; }
	}

	/// <summary>
	/// The app's classes that a storyboard may name, by their registered name.
	/// </summary>
	public class CustomClassManager
	{
		readonly Dictionary<string, CustomClassInfo> classes = new Dictionary<string, CustomClassInfo> ();

		public CustomClassInfo Add (Type type)
		{
			var info = new CustomClassInfo (type, type.GetCustomAttribute<RegisterAttribute> (false)?.Name ?? type.Name);
			classes [info.Name] = info;
			return info;
		}

		public CustomClassInfo Find (string name) => classes.TryGetValue (name, out var info) ? info : null;
	}

	public static class NativeExtensions
	{
		/// <summary>
		/// A new native object of the class, by its handle.
		/// </summary>
		public static nint AllocInit (Class cls) => new NSObject ().Handle;
	}

	public class PlaceholderViewController : UIViewController
	{
		public PlaceholderViewController (string message)
		{
			Title = message;
		}
	}

	public class UIKitObject
	{
		public string Id { get; set; }
		public Exception Error { get; set; }
	}

	public class ProxiedUiKitObject : UIKitObject
	{
		public object ProxiedObject { get; set; }
	}

	public class Scene
	{
		public string Id { get; set; }
		public Exception Error { get; set; }
		public List<UIKitObject> Objects { get; } = new List<UIKitObject> ();
	}

	public class Storyboard
	{
		public string InitialViewController { get; set; }
		public List<Scene> Scenes { get; } = new List<Scene> ();
	}

	public class UIKitParser
	{
		public object Parse (ParseContext context)
		{
			var document = XDocument.Parse (context.Xml).Root;
			var storyboard = new Storyboard { InitialViewController = (string)document.Attribute ("initialViewController") };
			foreach (var sceneElement in document.Descendants ("scene")) {
				var scene = new Scene { Id = (string)sceneElement.Attribute ("sceneID") };
				storyboard.Scenes.Add (scene);
				var objects = sceneElement.Element ("objects");
				if (objects == null) {
					scene.Error = new FormatException ($"Scene {scene.Id} has no objects.");
					continue;
				}
				foreach (var element in objects.Elements ())
					scene.Objects.Add (ParseObject (context, element));
			}
			return storyboard;
		}

		static UIKitObject ParseObject (ParseContext context, XElement element)
		{
			var id = (string)element.Attribute ("id");
			if (!element.Name.LocalName.EndsWith ("Controller"))
				return new UIKitObject { Id = id };
			var obj = new ProxiedUiKitObject { Id = id };
			var customClass = (string)element.Attribute ("customClass");
			try {
				if (customClass == null) {
					obj.ProxiedObject = new UIViewController ();
				} else {
					var info = context.CustomClasses.Find (customClass) ?? throw new TypeLoadException ($"Unknown class {customClass} in storyboard.");
					obj.ProxiedObject = info.Constructor != null ? info.Constructor (new Class (customClass)) : Activator.CreateInstance (info.Type);
				}
			} catch (Exception ex) {
				obj.Error = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
				obj.ProxiedObject = new PlaceholderViewController (obj.Error.Message);
			}
			return obj;
		}
	}
}
