using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;

namespace Xamarin.XmlDocSync
{
    public static class CecilExtensions
    {
        /// <summary>
        /// Every base class and interface of the type, resolved, nearest first.
        /// </summary>
        public static IEnumerable<TypeDefinition> GetBaseClassesAndInterfaces(this TypeDefinition type)
        {
            var found = new List<TypeDefinition>();
            var pending = new Queue<TypeDefinition>(new[] { type });
            while (pending.Count > 0)
            {
                var current = pending.Dequeue();
                var bases = current.Interfaces.Select(i => i.InterfaceType).ToList();
                if (current.BaseType != null)
                    bases.Insert(0, current.BaseType);

                foreach (var resolved in bases.Select(b => b.Resolve()).Where(b => b != null))
                {
                    if (found.Any(f => f.FullName == resolved.FullName))
                        continue;
                    found.Add(resolved);
                    pending.Enqueue(resolved);
                }
            }
            return found;
        }

        /// <summary>
        /// The type declares a method of that name with the same parameter types.
        /// </summary>
        public static bool Has(this TypeDefinition type, MethodDefinition method)
        {
            return type.Methods.Any(m => m.Name == method.Name
                && m.Parameters.Select(p => p.ParameterType.FullName)
                    .SequenceEqual(method.Parameters.Select(p => p.ParameterType.FullName)));
        }

        /// <summary>
        /// The type declares a property of that name.
        /// </summary>
        public static bool Has(this TypeDefinition type, PropertyDefinition property)
        {
            return type.Properties.Any(p => p.Name == property.Name);
        }
    }
}
