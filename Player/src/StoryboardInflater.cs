/*
 * Parses storyboard XML into a storyboard model and returns its initial view controller. Custom
 * classes in the XML are resolved through a class manager. That manager registers each interpreted
 * type marked with an attribute named RegisterAttribute and builds its instances through the
 * interpreter. Errors gathers the parse errors attached to scenes and to their objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIKit;
using NInterpret;
using Mono.Cecil;
using MonoTouch.Design;
using MonoTouch.Design.Server;

using DC = MonoTouch.Design;
using System.Reflection;

namespace Player
{
    public class StoryboardInflater
    {
        readonly PlayerCustomClassManager ccManager;
        DC.Storyboard storyboard;

        /// <summary>
        /// Empty when nothing was parsed; otherwise each scene's own error comes before the errors
        /// of its objects.
        /// </summary>
        public Exception[] Errors => storyboard == null ? new Exception[0] : storyboard.Scenes.SelectMany(x => {
            var l = new List<Exception>();
            if (x.Error != null)
                l.Add((Exception)x.Error);
            l.AddRange(x.Objects.Where(y => y.Error != null).Select(y => (Exception)y.Error));
            return l;
        }).ToArray();
        
        public StoryboardInflater (string storyboardName, string xml, UIWindow window, Interpreter interpreter, TypeDefinition appDelType)
        {
            var parser = new DC.UIKitParser ();
            ccManager = new PlayerCustomClassManager (interpreter, appDelType);
            var ctx = new ParseContext(null, ccManager, xml) {
                Parser = parser,
                Window = window,
            };
            storyboard = (Storyboard)parser.Parse (ctx);
        }

        public UIKit.UIViewController InflateInitialViewController ()
        {
            var vcid = storyboard.InitialViewController;

            var q = from s in storyboard.Scenes
                    from x in s.Objects
                    where x.Id == vcid
                    select x as ProxiedUiKitObject;

            // Takes the first object with the initial id; if that object is not a
            // ProxiedUiKitObject, the `as` yields null and the placeholder is returned.
            var vc = q.FirstOrDefault ();

            if (vc == null)
                return new PlaceholderViewController ("Missing Initial View Controller");

            var vco = vc.ProxiedObject;
            Console.WriteLine ("INFLATED {0}", vco);
            // Throws InvalidCastException if the proxied object is not a view controller.
            return (UIKit.UIViewController)vco;
        }
    }

    class PlayerCustomClassManager : CustomClassManager
    {
        readonly Interpreter interpreter;

        public PlayerCustomClassManager (Interpreter interpreter, TypeDefinition appDelType)
        {
            this.interpreter = interpreter;

            var asms = interpreter.GetAssemblies();
            // Interpreted assemblies are matched to the app delegate's assembly by simple name
            // only.
            var asmName = appDelType.Module.Assembly.Name.Name;
            var asm = asms.FirstOrDefault(x => x.Name == asmName);
            // With no matching assembly, no custom classes are registered and the parser gets an
            // empty manager.
            if (asm == null)
                return;

            foreach (var m in asm.Modules) {
                foreach (var t in m.Types) {
                    var intt = t.Value as AType.InterpretedType;
                    if (intt != null) {
                        var td = intt.Item.Definition;
                        var isExportedType = td.CustomAttributes.Any(x => x.Constructor.DeclaringType.Name == "RegisterAttribute");
                        if (isExportedType) {
                            var clrt = interpreter.GetInterpretedClrType (td);
                            var info = base.Add(clrt);
                            // The lambda captures this iteration's intt and clrt, so each
                            // registered class builds its own type.
                            info.Constructor = c => CreateInstance (intt, clrt, c);
                        }
                    }
                }
            }
        }

        object CreateInstance(AType.InterpretedType intt, Type clrt, ObjCRuntime.Class cls)
        {
            object instance = null;
            // A type with a usable default constructor is created by name. Otherwise a native
            // object of the class is allocated and initialized, and its handle is passed to a
            // constructor taking one nint.
            if (intt.Item.DefaultConstructor != null && intt.Item.DefaultConstructor.Value != null) {
                instance = interpreter.CreateInstance (intt.FullName);
            } else {
                var argTypes = new Type [] { typeof (nint) };
                var argValues = new object[] { NativeExtensions.AllocInit (cls) };
                instance = interpreter.CreateInstanceWithArgs (intt.Item.Definition, argTypes, argValues);
            }
            return instance;
        }
    }
}
