/*
 * Builds one XML documentation file in the compiler doc-comment layout (a doc root with assembly
 * and members elements) for an iOS or Mac binding assembly. BuildMonoDocMembers copies documented
 * namespaces, types, methods and properties out of a monodoc tree and annotates each new element
 * with its source element. BuildAssemblyMembers scans a compiled assembly with Cecil and adds
 * placeholder entries for registered types and exported members whose names are not in the
 * document yet. Each of the two passes ends by running the discovered filters for the current API
 * style, and GetMsDoc hands out the shared document.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;
using Mono.Cecil;
using Xamarin.XmlDocSync.Diagnostics;
using Xamarin.XmlDocSync.Filters;

namespace Xamarin.XmlDocSync
{
    /// <summary>
    /// Holds one output document per instance; every Build call appends to the same members
    /// element, so calls accumulate rather than replace.
    /// </summary>
    public class MsDocXmlBuilder
    {
        private static readonly ITracer tracer = Tracer.Get<MsDocXmlBuilder>();
        /// <summary>
        /// Pulls the selector out of an attribute text such as Foundation.Export("initWithFrame:"),
        /// giving "initWithFrame:" in the export group.
        /// </summary>
        private static readonly Regex exportExpr = new Regex(@"Foundation.Export\(""(?<export>[^""]+)""\)", RegexOptions.Compiled | RegexOptions.ExplicitCapture);
        /// <summary>
        /// Filters are found once through MEF in this assembly and materialized with ToList, so the
        /// same Lazy instances, and the filter objects they create, are shared by every builder.
        /// </summary>
        private static IEnumerable<Lazy<IDocFilter, IDocFilterMetadata>> filters = new CompositionContainer(new AssemblyCatalog(Assembly.GetExecutingAssembly()))
            .GetExports<IDocFilter, IDocFilterMetadata>()
            .ToList();

        private static readonly string registerAttributeName = "RegisterAttribute";
        private static readonly string exportAttributeName = "ExportAttribute";
        private readonly ApiStyle style;
        private readonly XDocument msDoc;

        public MsDocXmlBuilder(ApiStyle style, Platform platform = Platform.iOS)
        {
            this.style = style;
            msDoc = new XDocument(new XElement("doc"));

            // Classic style yields "monotouch" on iOS and "XamMac" on Mac; any other style yields
            // "Xamarin.iOS" or "Xamarin.Mac".
            var assemblyName = style == ApiStyle.Classic
                ? "monotouch"
                : "Xamarin.iOS";

            if (platform == Platform.Mac)
                assemblyName = style == ApiStyle.Classic
                    ? "XamMac"
                    : "Xamarin.Mac";

            msDoc.Root.Add(
                new XElement("assembly",
                    new XElement("name", assemblyName)));

            // The other methods locate this members element with Root.Element("members"), so it
            // must exist before any Build call.
            msDoc.Root.Add(
                new XElement("members"));
        }

        public void BuildMonoDocMembers(MonoDocXml monoDoc)
        {
            // Runs first so that wrong-style and unstyled duplicates are gone before any member is
            // copied.
            CleanIncorrectApiStyleElements(monoDoc);
            // The annotations let later code, such as the filters, reach the monodoc tree from the
            // output document, its root and its assembly element.
            msDoc.Document.AddAnnotation(monoDoc);
            msDoc.Root.AddAnnotation(monoDoc.Root);
            var monoDocAssemblyRoot = monoDoc.Root.Element("Assemblies").Element("Assembly");
            msDoc.Root.Element("assembly").AddAnnotation(monoDocAssemblyRoot);

            var msDocMembersRoot = msDoc.Root.Element("members");

            var monoNamespaces = monoDoc.Root.XPathSelectElements("Types/Namespace");
            tracer.Info("MsDocXmlBuilder - MonoDoc namespaces: {0}", monoNamespaces.Count());
            foreach (var monoNamespace in monoNamespaces)
            {
                var namespaceName = monoNamespace.Attribute("Name").Value;
                BuildNamespaceMember(monoNamespace);

                var monoTypes = monoNamespace.Elements("Type");
                tracer.Info("MsDocXmlBuilder - Namespace: {0} - Types: {1}", namespaceName, monoTypes.Count());
                foreach (var monoType in monoTypes)
                {
                    // Nested monodoc names use '+', so "Outer+Inner" in namespace "Foo" becomes
                    // "Foo.Outer.Inner".
                    var typeName = monoType.Attribute("Name").Value.Replace('+', '.');
                    var mergedTypeName = namespaceName + "." + typeName;
                    BuildTypeMember(monoType, mergedTypeName);

                    var monoMembers = monoType.XPathSelectElements("Members/Member");
                    foreach(var monoMember in monoMembers)
                    {
                        // Only the first letter of MemberType is kept: "Constructor" gives "C",
                        // which is folded into "M" because constructors are written as method
                        // entries; "Property" gives "P"; other kinds such as "Field" or "Event"
                        // fall through both branches below and are dropped.
                        var monoMemberKind = monoMember.Element("MemberType").Value.Substring(0, 1).ToUpperInvariant();
                        if (monoMemberKind == "C")
                        {
                            monoMemberKind = "M";
                        }

                        // A member counts as static when its ILAsm signature contains " static ";
                        // without an ILAsm signature FirstOrDefault yields false.
                        var isStatic = monoMember
                            .Elements("MemberSignature")
                            .Where(x => x.Attribute("Language").Value == "ILAsm")
                            .Select(x => x.Attribute("Value").Value.IndexOf(" static ") > -1)
                            .FirstOrDefault();

                        // Takes the selector from the first attribute whose name text matches the
                        // Export pattern, or null when none does.
                        var export = monoMember
                            .XPathSelectElements("Attributes/Attribute")
                            .Select(x => x.Element("AttributeName"))
                            .Where(x => x != null)
                            .Select(x => exportExpr.Match(x.Value))
                            .Where(x => x.Success)
                            .Select(x => x.Groups["export"].Value)
                            .FirstOrDefault();

                        // Generic brackets become braces as in doc-comment IDs, so "Get<T>" turns
                        // into "Get{T}".
                        var memberName = monoMember.Attribute("MemberName").Value
                            .Replace('<', '{')
                            .Replace('>', '}');

                        if (monoMemberKind == "M")
                        {
                            memberName = memberName
                                .Replace(".ctor", "#ctor")
                                .Replace(".cctor", "#cctor");

                            BuildMethodMember(monoMember, mergedTypeName, memberName, isStatic, export);
                        }
                        else if (monoMemberKind == "P")
                        {
                            BuildPropertyMember(monoMember, mergedTypeName, memberName, isStatic, export);
                        }
                    }
                }
            }
            // Filters run at the end of each Build call, so calling both passes runs the matching
            // filters twice over the accumulated document.
            ApplyFilters();
        }

        public void BuildAssemblyMembers(string iosAssemblyPath)
        {
            // Only types carrying RegisterAttribute are considered; GetTypes also returns nested
            // types, and internal nested ones are skipped.
            var assembly = AssemblyDefinition.ReadAssembly(iosAssemblyPath);

            var types = assembly
                .Modules
                .SelectMany(m => m.GetTypes()
                    .Where(t => !t.IsNestedAssembly && t.CustomAttributes.Any(a => a.AttributeType.Name == registerAttributeName)));

            // A property qualifies only through its getter: it needs one, it must not be internal,
            // and the getter must carry ExportAttribute.
            var properties = types
                .SelectMany(t => t.Properties
                    .Where(p => p.GetMethod != null
                        && !p.GetMethod.IsAssembly
                        && p.GetMethod.CustomAttributes.Any(a => a.AttributeType.Name == exportAttributeName)));

            // Getters and setters are excluded here because their properties are handled
            // separately above.
            var methods = types
                .SelectMany(t => t.Methods
                    .Where(m => m.CustomAttributes.Any(a => a.AttributeType.Name == exportAttributeName))
                    .Where(m => !m.IsAssembly && !m.IsGetter && !m.IsSetter));

            // These queries are lazy, so each Count and each foreach below enumerates the module
            // types again.
            tracer.Info("MsDocXmlBuilder - iOS Assembly Types: {0}", types.Count());
            tracer.Info("MsDocXmlBuilder - iOS Assembly Properties: {0}", properties.Count());
            tracer.Info("MsDocXmlBuilder - iOS Assembly Methods: {0}", methods.Count());

            // A snapshot taken before this pass adds anything, so entries already written, for
            // example by BuildMonoDocMembers, win, while entries added during this pass are not
            // compared with each other.
            var existingMemberNames = GetExistingMemberNames();

            foreach (var type in types)
            {
                BuildTypeMember(type, existingMemberNames);
            }

            foreach (var method in methods)
            {
                BuildMethodMember(method, existingMemberNames);
            }

            foreach (var property in properties)
            {
                BuildPropertyMember(property, property.DeclaringType, existingMemberNames);
            }

            ApplyFilters();
        }

        public XDocument GetMsDoc()
        {
            return msDoc;
        }

        private void CleanIncorrectApiStyleElements(MonoDocXml monoDoc)
        {
            // Elements tagged with the other style are removed from the monodoc tree itself, not
            // from a copy.
            var apistyle = style == ApiStyle.Classic ? "classic" : "unified";

            monoDoc.Root.Descendants()
                .Where(e => e.Attribute("apistyle") != null && e.Attribute("apistyle").Value != apistyle)
                .Remove();

            // Grouping is by MemberName over every Member in the document, not per type; in a
            // group of two or more, the entries without an apistyle attribute are removed, so for
            // unified style a unified "Foo" beside an untagged "Foo" keeps only the unified one.
            var duplicateMembers = monoDoc.Root.Descendants("Member")
                .GroupBy(x => x.Attribute("MemberName").Value)
                .Where(g => g.Count() > 1)
                .SelectMany(g => g);

            duplicateMembers
                .Where(e => e.Attribute("apistyle") == null)
                .Remove();
        }

        private void BuildNamespaceMember(XElement monoNamespace)
        {
            // Namespaces without a Docs element produce no entry.
            var monoNamespaceDocs = monoNamespace.Element("Docs");
            if (monoNamespaceDocs == null)
                return;

            var namespaceName = monoNamespace.Attribute("Name").Value;
            // Docs children are attached to a new parent while still in the monodoc tree, so LINQ
            // to XML adds clones and the source tree is left intact.
            var namespaceMember = new XElement("member",
                new XAttribute("name", "N:" + namespaceName),
                monoNamespaceDocs.Elements());

            namespaceMember.AddAnnotation(monoNamespace);

            msDoc.Root.Element("members")
                .Add(namespaceMember);
        }

        private void BuildTypeMember(XElement monoType, string typeName)
        {
            var monoTypeDocs = monoType.Element("Docs");
            if (monoTypeDocs == null)
                return;
            // Produces an ID such as "T:Foo.Outer.Inner" from the merged name built by the caller.
            var monoTypeMemberName = GetTypeMemberName(typeName);
            var typeMember = GetTypeMember(monoTypeMemberName, monoTypeDocs.Elements());

            msDoc.Root.Element("members")
                .Add(typeMember);

            typeMember.AddAnnotation(monoType);
        }

        private void BuildTypeMember(TypeDefinition type, IEnumerable<string> existingMemberNames)
        {
            // Cecil separates nested types with '/', so "Foo.Outer/Inner" becomes
            // "T:Foo.Outer.Inner" to line up with the monodoc IDs.
            var typeMemberName = GetTypeMemberName(type.FullName.Replace('/', '.'));
            if (existingMemberNames.Any(n => n == typeMemberName))
                return;

            // With no elements given, the entry gets a summary holding the type name.
            var typeMember = GetTypeMember(typeMemberName);

            msDoc.Root.Element("members")
                .Add(typeMember);
        }

        private void BuildMethodMember(XElement monoMethod, string typeName, string methodName, bool isStatic, string export)
        {
            var monoMethodDocs = monoMethod.Element("Docs");
            if (monoMethodDocs == null)
                return;

            // Parameters without a Type attribute are skipped, and generic brackets become braces,
            // as in "List{System.String}".
            var parameterTypes = monoMethod.XPathSelectElements("Parameters/Parameter")
                .Select(p => p.Attribute("Type"))
                .Where(t => t != null)
                .Select(t => t.Value.Replace('<', '{').Replace('>', '}'))
                .ToArray();

            var monoMethodMemberName = GetMethodMemberName(typeName, methodName, parameterTypes);
            // Empty base class and interface strings leave those attributes off entries built from
            // monodoc.
            var methodMember = GetMethodMember(monoMethodMemberName, isStatic, export, string.Empty, string.Empty, elements: monoMethodDocs.Elements());

            msDoc.Root.Element("members")
                .Add(methodMember);

            methodMember.AddAnnotation(monoMethod);
        }

        private void BuildMethodMember(MethodDefinition method, IEnumerable<string> existingMemberNames)
        {
            var type = method.DeclaringType;

            // Keeps only the base classes and interfaces for which Has reports this method; their
            // names become space-separated attribute values.
            var hierarchy = type.GetBaseClassesAndInterfaces().Where(t => t.Has(method));

            var baseClasses = string.Join(" ", hierarchy.Where(t => !t.IsInterface)
                .Select(t => t.Name));

            // The first character of each interface name is dropped, so "IUITableViewDataSource"
            // is written as "UITableViewDataSource".
            var interfaces = string.Join(" ", hierarchy.Where(t => t.IsInterface)
                .Select(t => t.Name.Substring(1)));

            // Parameter types use the Cecil FullName as is, with no '/' or bracket rewriting.
            var parameters = method.Parameters
                .Select(p => p.ParameterType.FullName);

            var methodMemberName = GetMethodMemberName(type.FullName.Replace('/', '.'), method.Name, parameters);
            if (existingMemberNames.Any(n => n == methodMemberName))
                return;

            // First cannot fail here because the methods query only admits methods with
            // ExportAttribute.
            var exportAttribute = method.CustomAttributes.First(a => a.AttributeType.Name == exportAttributeName);
            var export = GetExportValue(exportAttribute);

            var methodMember = GetMethodMember(methodMemberName, method.IsStatic, export, baseClasses, interfaces, method.Parameters.Select(p => p.Name));
            // A returns placeholder is added only for non-void methods.
            if (method.ReturnType.MetadataType != MetadataType.Void)
            {
                methodMember.Add(new XElement("returns"));
            }

            msDoc.Root.Element("members")
                .Add(methodMember);
        }

        private void BuildPropertyMember(XElement monoProperty, string typeName, string propertyName, bool isStatic, string export)
        {
            // Properties without Docs are skipped, as for methods and types.
            var monoPropertyDocs = monoProperty.Element("Docs");
            if (monoPropertyDocs == null)
                return;

            var monoPropertyMemberName = GetPropertyMemberName(typeName, propertyName);
            var propertyMember = GetPropertyMember(monoPropertyMemberName, isStatic, export, string.Empty, string.Empty, elements: monoPropertyDocs.Elements());

            msDoc.Root.Element("members")
                .Add(propertyMember);

            propertyMember.AddAnnotation(monoProperty);
        }

        private void BuildPropertyMember(PropertyDefinition property, TypeDefinition type, IEnumerable<string> existingMemberNames)
        {
            // The caller passes the property's declaring type, so the ID is "P:" plus that type's
            // dotted full name and the property name.
            var propertyMemberName = GetPropertyMemberName(type.FullName.Replace('/', '.'), property.Name);

            var hierarchy = type.GetBaseClassesAndInterfaces().Where(t => t.Has(property));

            var baseClasses = string.Join(" ", hierarchy
                .Where(t => !t.IsInterface)
                .Select(t => t.Name));

            var interfaces = string.Join(" ", hierarchy
                .Where(t => t.IsInterface)
                .Select(t => t.Name.Substring(1)));

            // The hierarchy strings are built before this check, but only used when the property
            // is new.
            if (existingMemberNames.Any(n => n == propertyMemberName))
                return;

            // The selector is read from the getter, matching the getter-based selection in
            // BuildAssemblyMembers.
            var exportAttribute = property.GetMethod.CustomAttributes.First(a => a.AttributeType.Name == exportAttributeName);
            var export = GetExportValue(exportAttribute);

            var propertyMember = GetPropertyMember(propertyMemberName, property.GetMethod.IsStatic, export, baseClasses, interfaces);

            msDoc.Root.Element("members")
                .Add(propertyMember);
        }

        private string GetExportValue(CustomAttribute exportAttribute)
        {
            // Returns the first string-typed constructor argument, so [Export("setFrame:")] yields
            // "setFrame:".
            return exportAttribute.ConstructorArguments
                .FirstOrDefault(a => a.Type.MetadataType == MetadataType.String)
                .Value.ToString();
        }

        private string GetTypeMemberName(string typeName)
        {
            return string.Format("T:{0}", typeName);
        }

        private string GetMethodMemberName(string typeName, string methodName, IEnumerable<string> parameterTypes)
        {
            // Constructor names are rewritten to "#ctor" and "#cctor"; names that the caller has
            // already rewritten pass through unchanged.
            var methodMemberName = string.Format("M:{0}.{1}",
                typeName,
                methodName.Replace(".ctor", "#ctor").Replace(".cctor", "#cctor"));

            // A method with no parameters gets no parentheses, giving "M:Foo.Bar.Dispose", while
            // one with two gives "M:Foo.Bar.Baz(System.Int32,System.String)".
            if (parameterTypes.Any())
            {
                methodMemberName += string.Format("({0})", string.Join(",", parameterTypes));
            }

            return methodMemberName;
        }

        private string GetPropertyMemberName(string typeName, string propertyName)
        {
            return string.Format("P:{0}.{1}", typeName, propertyName);
        }

        private XElement GetTypeMember(string typeMemberName, IEnumerable<XElement> elements = null)
        {
            var typeMember = new XElement("member",
                new XAttribute("name", typeMemberName));

            if (elements == null)
            {
                // Substring(2) strips the "T:" prefix, so the placeholder summary is just the
                // dotted type name.
                typeMember.Add(new XElement("summary", typeMemberName.Substring(2)));
            }
            else
            {
                typeMember.Add(elements);
            }

            return typeMember;
        }

        /// <summary>
        /// When elements is null, parameterNames must be non-null, because the placeholder branch
        /// enumerates it to write one empty param element per parameter.
        /// </summary>
        private XElement GetMethodMember(string methodMemberName, bool isStatic, string export, string baseClasses, string interfaces, IEnumerable<string> parameterNames = null, IEnumerable<XElement> elements = null)
        {
            var methodMember = new XElement("member",
                new XAttribute("name", methodMemberName));

            if (!string.IsNullOrEmpty(export))
            {
                methodMember.Add(new XAttribute("export", export));
            }

            if (!string.IsNullOrEmpty(baseClasses))
            {
                methodMember.Add(new XAttribute("baseclasses", baseClasses));
            }

            if (!string.IsNullOrEmpty(interfaces))
            {
                methodMember.Add(new XAttribute("interfaces", interfaces));
            }

            // Supplied Docs elements replace the placeholders entirely; nothing is merged.
            if (elements == null)
            {
                methodMember.Add(new XElement("summary"));
                methodMember.Add(new XElement("remarks"));

                foreach (var parameterName in parameterNames)
                {
                    methodMember.Add(new XElement("param", new XAttribute("name", parameterName)));
                }
            }
            else
            {
                methodMember.Add(elements);
            }

            // The static flag is written as the string "true"; non-static members carry no static
            // attribute at all.
            if (isStatic)
            {
                methodMember.Add(new XAttribute("static", true.ToString().ToLowerInvariant()));
            }

            return methodMember;
        }

        /// <summary>
        /// Mirrors GetMethodMember, but its placeholders are summary, remarks and value, with no
        /// param or returns elements.
        /// </summary>
        private XElement GetPropertyMember(string propertyMemberName, bool isStatic, string export, string baseClasses, string interfaces, IEnumerable<XElement> elements = null)
        {
            var propertyMember = new XElement("member",
                new XAttribute("name", propertyMemberName));

            if (!string.IsNullOrEmpty(export))
            {
                propertyMember.Add(new XAttribute("export", export));
            }

            if (!string.IsNullOrEmpty(baseClasses))
            {
                propertyMember.Add(new XAttribute("baseclasses", baseClasses));
            }

            if (!string.IsNullOrEmpty(interfaces))
            {
                propertyMember.Add(new XAttribute("interfaces", interfaces));
            }

            if (elements == null)
            {
                propertyMember.Add(new XElement("summary"));
                propertyMember.Add(new XElement("remarks"));
                propertyMember.Add(new XElement("value"));
            }
            else
            {
                propertyMember.Add(elements);
            }

            if (isStatic)
            {
                propertyMember.Add(new XAttribute("static", true.ToString().ToLowerInvariant()));
            }

            return propertyMember;
        }

        private IEnumerable<string> GetExistingMemberNames()
        {
            // ToList fixes the names at call time, so later additions do not show up in the
            // returned list.
            return msDoc.Root.Element("members")
                .Elements("member")
                .Select(m => m.Attribute("name").Value)
                .ToList();
        }

        private void ApplyFilters()
        { 
            // Only filters whose metadata Style equals this builder's style run; each filter
            // object is created on first access to Value and reused afterwards.
            foreach (var filter in filters.Where(f => f.Metadata.Style == style))
            {
                filter.Value.Filter(msDoc);
            }
        }
    }
}
