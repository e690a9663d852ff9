using System.Xml.Linq;

namespace Xamarin.XmlDocSync
{
    /// <summary>
    /// A MonoDoc document: Root holds Assemblies/Assembly and Types/Namespace/Type/Members/Member.
    /// </summary>
    public class MonoDocXml : XDocument
    {
        public MonoDocXml(XDocument document)
            : base(document)
        {
        }

        public static new MonoDocXml Load(string path)
        {
            return new MonoDocXml(XDocument.Load(path));
        }
    }
}
