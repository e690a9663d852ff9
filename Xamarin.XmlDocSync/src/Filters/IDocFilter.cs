using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace Xamarin.XmlDocSync.Filters
{
    /// <summary>
    /// A filter rewrites the built MS doc in place; MsDocXmlBuilder runs those of its API style.
    /// </summary>
    public interface IDocFilter
    {
        void Filter(XDocument msDoc);
    }

    public interface IDocFilterMetadata
    {
        ApiStyle Style { get; }
    }

    /// <summary>
    /// Exports a filter to MEF with the API style it applies to.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class DocFilterAttribute : ExportAttribute, IDocFilterMetadata
    {
        public DocFilterAttribute(ApiStyle style)
            : base(typeof(IDocFilter))
        {
            Style = style;
        }

        public ApiStyle Style { get; private set; }
    }
}
