// Stand-in for the PlazSharp serialization library's JSON class, which cannot be had: it hands
// the work on to Newtonsoft.Json. The caller's stream is left open for its own using to close.
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace PlazSharp.Serialization
{
    public static class JSON
    {
        /// <summary>
        /// Writes the object to the stream as JSON, indented when asked.
        /// </summary>
        public static void SerializeToStream(object value, Stream stream, bool indented)
        {
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                JsonSerializer serializer = JsonSerializer.CreateDefault();
                serializer.Formatting = indented ? Formatting.Indented : Formatting.None;
                serializer.Serialize(writer, value);
            }
        }

        /// <summary>
        /// Reads one object of type T from the JSON in the stream.
        /// </summary>
        public static T DeserializeStream<T>(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
            using (JsonTextReader json = new JsonTextReader(reader))
            {
                return JsonSerializer.CreateDefault().Deserialize<T>(json);
            }
        }
    }
}
