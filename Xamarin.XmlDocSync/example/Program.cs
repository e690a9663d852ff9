using System;
using Xamarin.XmlDocSync;

// Builds an MS doc from a MonoDoc file and an assembly, and prints it:
// dotnet run --project Xamarin.XmlDocSync/example -- <monodoc.xml> <assembly.dll> <Classic|Unified> [Mac]
class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: <monodoc.xml> <assembly.dll> <Classic|Unified> [iOS|Mac]");
            return 1;
        }

        var style = (ApiStyle)Enum.Parse(typeof(ApiStyle), args[2], true);
        var platform = args.Length > 3 ? (Platform)Enum.Parse(typeof(Platform), args[3], true) : Platform.iOS;
        var builder = new MsDocXmlBuilder(style, platform);
        builder.BuildMonoDocMembers(MonoDocXml.Load(args[0]));
        builder.BuildAssemblyMembers(args[1]);
        Console.WriteLine(builder.GetMsDoc());
        return 0;
    }
}
