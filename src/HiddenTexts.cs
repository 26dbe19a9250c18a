// Stand-ins for the program's hidden texts and resource names. The texts stay encoded and are not
// decoded here: each method hands out the placeholder "hidden:" + its first argument.
namespace App.StringsC
{
    internal static class ResourceStrings
    {
        internal static string ReadResourceString(int key, int start, int length) { return "hidden:" + key; }
    }
}

namespace App.Strings.Titles
{
    internal static class EmbeddedTitleDecoder
    {
        internal static string DecodeResourceTitle(int key, int start, int length) { return "hidden:" + key; }
    }
}

namespace ResourceKeys
{
    internal static class ResourceNames
    {
        internal static string bxr(int key) { return "hidden:" + key; }
    }
}

namespace AppCore
{
    /// <summary>An empty probe that the decoders and message constructors call.</summary>
    internal static class NoInlineProbe
    {
        internal static void Checkpoint() { }
    }
}
