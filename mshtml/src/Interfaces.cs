using System.Runtime.InteropServices;

namespace mshtml
{
    // The COM interfaces the sink helpers name. The helpers are handed to COM connection points,
    // which call them through these dispatch interfaces; nothing managed calls their members.

    [ComImport, Guid("3050F32D-98B5-11CF-BB82-00AA00BDCE0B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IHTMLEventObj
    {
    }

    [ComImport, Guid("3050F60F-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface HTMLElementEvents2
    {
    }

    [ComImport, Guid("3050F364-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface HTMLFormElementEvents
    {
    }

    [ComImport, Guid("1FF6AA72-5842-11CF-A707-00AA00C0098D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface HTMLTextContainerEvents
    {
    }
}
