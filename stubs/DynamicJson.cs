// Stand-in for the DynamicJson library (Codeplex.Data), which no registry here serves:
// only what Program calls, over System.Text.Json.
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace Codeplex.Data
{
    public class DynamicJson : DynamicObject
    {
        private readonly JsonElement element;

        private DynamicJson(JsonElement element)
        {
            this.element = element;
        }

        // Reads the first JSON value of the text and leaves what follows it.
        public static dynamic Parse(string json)
        {
            var reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(json));
            return Wrap(JsonElement.ParseValue(ref reader));
        }

        private static object Wrap(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Number:
                    return element.GetDouble();
                case JsonValueKind.String:
                    return element.GetString();
                // Booleans and null come back wrapped as DynamicJson in this stub, whereas
                // DynamicJson returns a bool or null for them.
                default:
                    return new DynamicJson(element);
            }
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            var index = indexes[0];
            result = Wrap(index is string ? element.GetProperty((string)index) : element[(int)index]);
            return true;
        }

        public override bool TryConvert(ConvertBinder binder, out object result)
        {
            result = element.EnumerateArray().Select(Wrap).ToArray();
            return true;
        }

        public override string ToString()
        {
            return element.GetRawText();
        }
    }
}
