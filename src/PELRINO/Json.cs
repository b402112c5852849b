/*
 * Turns a JSON string into plain .NET values: ToObject recurses into arrays and objects, so any
 * nesting comes back as nested List and Dictionary values, all copied out before the document is
 * released.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace PELRINO
{
    /// <summary>
    /// Json字符串解析，交给System.Text.Json
    /// </summary>
    public class Json
    {
        /// <summary>
        /// 数组为List，对象为Dictionary，整数为long，其他数字为double
        /// </summary>
        /// <param name="json">Json字符串</param>
        public static object Deserialize(string json)
        {
            // Malformed text makes JsonDocument.Parse throw, and that exception is not caught
            // here.
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                // Conversion must finish inside the using block, because a JsonElement is only
                // valid while its document is alive.
                return ToObject(document.RootElement);
            }
        }

        private static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                        list.Add(ToObject(item));
                    return list;
                case JsonValueKind.Object:
                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                        dictionary[property.Name] = ToObject(property.Value);
                    return dictionary;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long number;
                    // 42 comes back as long 42; 42.5, or an integer too large for long, becomes a
                    // double.
                    if (element.TryGetInt64(out number))
                        return number;
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
