// A small stand-in for the Jayrock JSON library, which no package registry serves: only the members
// that GameClient2 calls, handing the parsing on to Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jayrock.Json
{
    /// <summary>A JSON object. ToString gives its JSON text.</summary>
    public class JsonObject
    {
        private readonly JObject value;

        internal JsonObject(JObject value)
        {
            this.value = value;
        }

        /// <summary>The member's value (see JsonConvert.Import), or null when there is none.</summary>
        public object this[string key]
        {
            get
            {
                JToken token;
                return value.TryGetValue(key, out token) ? Conversion.JsonConvert.Wrap(token) : null;
            }
        }

        public override string ToString()
        {
            return value.ToString(Formatting.None);
        }
    }

    /// <summary>A JSON array. ToString gives its JSON text.</summary>
    public class JsonArray
    {
        private readonly JArray value;

        internal JsonArray(JArray value)
        {
            this.value = value;
        }

        public int Count
        {
            get { return value.Count; }
        }

        public object this[int index]
        {
            get { return Conversion.JsonConvert.Wrap(value[index]); }
        }

        public override string ToString()
        {
            return value.ToString(Formatting.None);
        }
    }
}

namespace Jayrock.Json.Conversion
{
    public static class JsonConvert
    {
        /// <summary>
        /// Parses JSON text: an object gives a JsonObject, an array a JsonArray, a number, string
        /// or boolean its value, null null. Text that is not JSON throws.
        /// </summary>
        public static object Import(string text)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(text)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                JToken token = JToken.ReadFrom(reader);
                if (reader.Read())
                {
                    throw new JsonReaderException("Text after the JSON value.");
                }
                return Wrap(token);
            }
        }

        internal static object Wrap(JToken token)
        {
            if (token is JObject)
            {
                return new JsonObject((JObject)token);
            }
            if (token is JArray)
            {
                return new JsonArray((JArray)token);
            }
            return ((JValue)token).Value;
        }
    }
}
