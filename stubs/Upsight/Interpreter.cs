// Stand-in for the engine's interpreter (NInterpret): a built app's assembly, loaded into this
// process and run by reflection, with Cecil views of its types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Mono.Cecil;

namespace NInterpret
{
	public abstract class AType
	{
		public abstract string FullName { get; }

		public sealed class InterpretedType : AType
		{
			public InterpretedType (InterpretedTypeInfo item) { Item = item; }
			public InterpretedTypeInfo Item { get; }
			public override string FullName => Item.Definition.FullName;
		}
	}

	public class InterpretedTypeInfo
	{
		public InterpretedTypeInfo (TypeDefinition definition)
		{
			Definition = definition;
			var ctor = definition.Methods.FirstOrDefault (m => m.IsConstructor && !m.IsStatic && !m.HasParameters);
			DefaultConstructor = ctor == null ? FSharpOption<MethodDefinition>.None : FSharpOption<MethodDefinition>.Some (ctor);
		}

		public TypeDefinition Definition { get; }
		public FSharpOption<MethodDefinition> DefaultConstructor { get; }
	}

	public class InterpretedModule
	{
		public InterpretedModule (ModuleDefinition module)
		{
			Types = module.GetTypes ().ToDictionary (t => t.FullName, t => (AType)new AType.InterpretedType (new InterpretedTypeInfo (t)));
		}

		public Dictionary<string, AType> Types { get; }
	}

	public class InterpretedAssembly
	{
		public InterpretedAssembly (AssemblyDefinition definition, Assembly assembly)
		{
			Definition = definition;
			Assembly = assembly;
			Modules = definition.Modules.Select (m => new InterpretedModule (m)).ToArray ();
		}

		public AssemblyDefinition Definition { get; }
		public Assembly Assembly { get; }
		public string Name => Definition.Name.Name;
		public InterpretedModule[] Modules { get; }
		public InterpretedModule MainModule => Modules [0];
	}

	public class Interpreter
	{
		readonly FSharpEvent<FSharpHandler<Exception>, Exception> unhandledException = new FSharpEvent<FSharpHandler<Exception>, Exception> ();
		readonly InterpretedAssembly[] assemblies;

		public Interpreter (params InterpretedAssembly[] assemblies)
		{
			this.assemblies = assemblies;
		}

		/// <summary>
		/// Raised with the exceptions that the running app's code throws here.
		/// </summary>
		public IEvent<FSharpHandler<Exception>, Exception> UnhandledException => unhandledException.Publish;

		public InterpretedAssembly[] GetAssemblies () => assemblies;

		public Type GetInterpretedClrType (TypeDefinition definition)
		{
			var name = definition.FullName.Replace ('/', '+');
			return assemblies.Select (a => a.Assembly.GetType (name)).First (t => t != null);
		}

		public object CreateInstance (string fullName)
		{
			var type = assemblies.Select (a => a.Assembly.GetType (fullName.Replace ('/', '+'))).First (t => t != null);
			return Run (() => Activator.CreateInstance (type, true));
		}

		public object CreateInstanceWithArgs (TypeDefinition definition, Type[] argTypes, object[] args)
		{
			var ctor = GetInterpretedClrType (definition).GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, argTypes, null);
			return Run (() => ctor.Invoke (args));
		}

		public object CreateInstanceWithReference (TypeDefinition definition)
		{
			var type = GetInterpretedClrType (definition);
			return Run (() => Activator.CreateInstance (type, true));
		}

		object Run (Func<object> code)
		{
			try {
				return code ();
			} catch (TargetInvocationException ex) {
				unhandledException.Trigger (this, ex.InnerException);
				return null;
			}
		}
	}
}
