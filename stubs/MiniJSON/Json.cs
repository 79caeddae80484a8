// Replacement for MiniJSON: parses and writes JSON through System.Text.Json, giving Dictionary<string, object>, List<object>, long, double, string, bool and null.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    /// <summary>
    /// Turns System.Text.Json's tree into dictionaries, lists, long or double, strings and bools;
    /// any text that is not strict JSON, empty text included, gives null.
    /// </summary>
    public static class Json
    {
        /// <summary>The value of the JSON text, or null when it does not parse.</summary>
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            try
            {
                using (var doc = JsonDocument.Parse(json))
                    return ToObject(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(ToPlain(obj));
        }

        private static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (var p in e.EnumerateObject())
                        d[p.Name] = ToObject(p.Value);
                    return d;
                case JsonValueKind.Array:
                    var l = new List<object>();
                    foreach (var v in e.EnumerateArray())
                        l.Add(ToObject(v));
                    return l;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long n;
                    return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
            }
            return null;
        }

        // Dictionaries with any key type and other lists are written as JSON objects and arrays.
        private static object ToPlain(object obj)
        {
            var dict = obj as IDictionary;
            if (dict != null)
            {
                var d = new Dictionary<string, object>();
                foreach (DictionaryEntry kv in dict)
                    d[kv.Key.ToString()] = ToPlain(kv.Value);
                return d;
            }
            if (obj is IEnumerable && !(obj is string))
            {
                var l = new List<object>();
                foreach (var v in (IEnumerable)obj)
                    l.Add(ToPlain(v));
                return l;
            }
            return obj;
        }
    }
}
