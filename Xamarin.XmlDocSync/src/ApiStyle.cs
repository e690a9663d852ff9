/*
 * Both enums are parsed by name with case ignored; Platform defaults to iOS.
 */
namespace Xamarin.XmlDocSync
{
    public enum ApiStyle
    {
        Classic,
        Unified
    }

    public enum Platform
    {
        iOS,
        Mac
    }
}
