// TEMPORARY SKELETON: replaced by the map-tool work.
using System;
namespace Jayrock.Json
{
    public class JsonObject { public object this[string key] { get { throw new NotImplementedException(); } } }
    public class JsonArray { public int Count { get { throw new NotImplementedException(); } } public object this[int index] { get { throw new NotImplementedException(); } } }
}
namespace Jayrock.Json.Conversion
{
    public static class JsonConvert { public static object Import(string text) { throw new NotImplementedException(); } }
}
