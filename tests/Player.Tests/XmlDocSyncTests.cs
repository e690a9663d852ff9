/*
 * Tests that MsDocXmlBuilder turns MonoDoc XML into a member documentation document keyed by
 * documentation IDs, using the small sample types declared here as reflection input. Each test
 * assembles a MonoDoc Overview from string fragments, passes it to the builder, then looks up
 * entries by ID and checks their summaries, attributes and count. One test then runs
 * BuildAssemblyMembers over this test assembly, so registered sample types get generated entries
 * next to the documented ones. The last tests check API-style filtering and the assembly name
 * chosen from style and platform.
 */
using System.Linq;
using System.Xml.Linq;
using Xamarin.XmlDocSync;
using Xunit;

namespace XmlDocSample
{
    public class RegisterAttribute : System.Attribute { }

    public class ExportAttribute : System.Attribute
    {
        /// <summary>
        /// The selector is not kept in a field, so it exists only as the attribute's constructor
        /// argument in metadata; the second test expects it back as an export attribute, such as
        /// "run:".
        /// </summary>
        public ExportAttribute(string selector) { }
    }

    public interface ISampleProtocol
    {
        string Title { [Export("title")] get; }
    }

    /// <summary>
    /// This type has no MonoDoc entry, so the second test expects its generated summary to be its
    /// full name, "XmlDocSample.SampleBase".
    /// </summary>
    [Register]
    public class SampleBase
    {
        [Export("run:")] public virtual int Run(int times) => times;
    }

    [Register]
    public class Sample : SampleBase, ISampleProtocol
    {
        /// <summary>
        /// This override is expected to record baseclasses="SampleBase", a param element named
        /// "times" and a returns element, since it returns int.
        /// </summary>
        [Export("run:")] public override int Run(int times) => times;
        public string Title { [Export("title")] get => ""; }
        [Export("stop")] public void Stop() { }
        /// <summary>
        /// This static property is expected to get static="true".
        /// </summary>
        public static Sample Shared { [Export("shared")] get => null; }

        /// <summary>
        /// This type is documented through the MonoDoc type name "Sample+Nested", so it gets no
        /// second, generated entry.
        /// </summary>
        [Register]
        public class Nested
        {
            [Export("go")] public void Go() { }
        }
    }
}

namespace Player.Tests
{
    public class XmlDocSyncTests
    {
        /// <summary>
        /// Wraps the given members in one namespace, "Sample", with summary "ns", and one type with
        /// summary "type". A '+' in the type name marks nesting, so the default "Outer+Inner"
        /// becomes the ID T:Sample.Outer.Inner.
        /// </summary>
        static MonoDocXml MonoDoc(string members, string typeName = "Outer+Inner") => new MonoDocXml(XDocument.Parse($@"
<Overview>
  <Assemblies><Assembly Name='Sample' /></Assemblies>
  <Types><Namespace Name='Sample'><Docs><summary>ns</summary></Docs>
    <Type Name='{typeName}'><Docs><summary>type</summary></Docs><Members>{members}</Members></Type>
  </Namespace></Types>
</Overview>"));

        /// <summary>
        /// The il word goes before "void" in the ILAsm signature, and the tests expect "static"
        /// there to yield static="true". The apistyle attribute is left out when null, and each
        /// summary is the member's own name.
        /// </summary>
        static string Member(string name, string kind, string il = "instance", string parameters = "", string attributes = "", string apistyle = null) =>
            $@"<Member MemberName='{name}'{(apistyle == null ? "" : $" apistyle='{apistyle}'")}>
                 <MemberSignature Language='ILAsm' Value='.method public {il} void x()' />
                 <MemberType>{kind}</MemberType><Attributes>{attributes}</Attributes>
                 <Parameters>{parameters}</Parameters><Docs><summary>{name}</summary></Docs></Member>";

        /// <summary>
        /// SingleOrDefault gives null for a missing ID and throws on a duplicate, so a lookup also
        /// checks that an ID appears only once.
        /// </summary>
        static XElement Find(XDocument doc, string name) =>
            doc.Root.Element("members").Elements("member").SingleOrDefault(m => (string)m.Attribute("name") == name);

        [Fact]
        public void MonoDocMembersBecomeDocumentationIds()
        {
            var builder = new MsDocXmlBuilder(ApiStyle.Unified);
            builder.BuildMonoDocMembers(MonoDoc(
                Member(".ctor", "Constructor") +
                Member("Get&lt;T&gt;", "Method", "static", "<Parameter Name='k' Type='System.Collections.Generic.List&lt;T&gt;' />",
                    "<Attribute><AttributeName>Foundation.Export(\"get:\")</AttributeName></Attribute>") +
                Member("Count", "Property") +
                Member("Changed", "Event")));
            var doc = builder.GetMsDoc();

            Assert.Equal("Xamarin.iOS", doc.Root.Element("assembly").Element("name").Value);
            Assert.Equal("ns", Find(doc, "N:Sample").Element("summary").Value);
            Assert.NotNull(Find(doc, "T:Sample.Outer.Inner"));
            Assert.Null(Find(doc, "M:Sample.Outer.Inner.#ctor").Attribute("static"));
            var get = Find(doc, "M:Sample.Outer.Inner.Get{T}(System.Collections.Generic.List{T})");
            Assert.Equal("true", (string)get.Attribute("static"));
            Assert.Equal("get:", (string)get.Attribute("export"));
            Assert.Equal("Count", Find(doc, "P:Sample.Outer.Inner.Count").Element("summary").Value);
            // Six entries would include the event. A count of five, with the other five each found
            // above, means the Changed event gets no entry.
            Assert.Equal(5, doc.Root.Element("members").Elements().Count());
        }

        [Fact]
        public void RegisteredTypesGetStubsUnlessDocumented()
        {
            var builder = new MsDocXmlBuilder(ApiStyle.Unified);
            builder.BuildMonoDocMembers(MonoDoc(Member("Stop", "Method"), "Sample"));
            builder.BuildMonoDocMembers(MonoDoc(Member("Go", "Method"), "Sample+Nested"));
            // The MonoDoc namespace is "Sample"; point the documented names at the sample types.
            foreach (var m in builder.GetMsDoc().Root.Element("members").Elements())
                m.Attribute("name").Value = m.Attribute("name").Value.Replace(":Sample.", ":XmlDocSample.");
            // This runs after the renaming above, so the documented entries already carry the
            // reflected names and are not generated a second time.
            builder.BuildAssemblyMembers(typeof(XmlDocSample.Sample).Assembly.Location);
            var doc = builder.GetMsDoc();

            Assert.Equal("type", Find(doc, "T:XmlDocSample.Sample").Element("summary").Value);
            Assert.Equal("XmlDocSample.SampleBase", Find(doc, "T:XmlDocSample.SampleBase").Element("summary").Value);
            Assert.Equal("Stop", Find(doc, "M:XmlDocSample.Sample.Stop").Element("summary").Value);
            var run = Find(doc, "M:XmlDocSample.Sample.Run(System.Int32)");
            Assert.Equal("run:", (string)run.Attribute("export"));
            Assert.Equal("SampleBase", (string)run.Attribute("baseclasses"));
            Assert.Equal("times", (string)run.Element("param").Attribute("name"));
            Assert.NotNull(run.Element("returns"));
            var title = Find(doc, "P:XmlDocSample.Sample.Title");
            Assert.Equal("SampleProtocol", (string)title.Attribute("interfaces"));
            Assert.NotNull(title.Element("value"));
            Assert.Equal("true", (string)Find(doc, "P:XmlDocSample.Sample.Shared").Attribute("static"));
            Assert.Null(Find(doc, "M:XmlDocSample.Sample.Stop").Element("returns"));
            // A documented nested type and its members get no second entry.
            Assert.Equal("type", Find(doc, "T:XmlDocSample.Sample.Nested").Element("summary").Value);
            Assert.Equal("Go", Find(doc, "M:XmlDocSample.Sample.Nested.Go").Element("summary").Value);
            Assert.DoesNotContain(doc.Root.Element("members").Elements(), m => ((string)m.Attribute("name")).Contains('/'));
        }

        [Fact]
        public void ApiStyleCleaningKeepsOwnStyleAndUntagged()
        {
            var builder = new MsDocXmlBuilder(ApiStyle.Classic);
            builder.BuildMonoDocMembers(MonoDoc(
                Member("Old", "Method", apistyle: "classic") + Member("New", "Method", apistyle: "unified") +
                Member("Both", "Method") + Member("Both", "Method", "static", apistyle: "classic")));
            var doc = builder.GetMsDoc();

            Assert.NotNull(Find(doc, "M:Sample.Outer.Inner.Old"));
            Assert.Null(Find(doc, "M:Sample.Outer.Inner.New"));
            // Find would throw on two "Both" entries, so this shows that only the static,
            // classic-tagged one is kept.
            Assert.Equal("true", (string)Find(doc, "M:Sample.Outer.Inner.Both").Attribute("static"));
        }

        [Fact]
        public void AssemblyNameFollowsStyleAndPlatform()
        {
            // No members are built, so the name comes from the constructor arguments alone.
            string Name(ApiStyle s, Xamarin.XmlDocSync.Platform p) => new MsDocXmlBuilder(s, p).GetMsDoc().Root.Element("assembly").Element("name").Value;
            Assert.Equal("monotouch", Name(ApiStyle.Classic, Xamarin.XmlDocSync.Platform.iOS));
            Assert.Equal("Xamarin.iOS", Name(ApiStyle.Unified, Xamarin.XmlDocSync.Platform.iOS));
            Assert.Equal("XamMac", Name(ApiStyle.Classic, Xamarin.XmlDocSync.Platform.Mac));
            Assert.Equal("Xamarin.Mac", Name(ApiStyle.Unified, Xamarin.XmlDocSync.Platform.Mac));
        }
    }
}
