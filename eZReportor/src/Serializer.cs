using System.Collections.Generic;
using Newtonsoft.Json;

namespace eZReportor
{
    /// <summary>
    /// The field map of one selected class (target field -> FieldSet), kept as text in the hidden
    /// column 0 of the selected-class grid.
    /// </summary>
    public static class Serializer
    {
        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// The only text stored this way is a field map, so it is read back as one.
        /// </summary>
        public static object DeserializeObject(string text)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, FieldSet>>(text);
        }
    }

    /// <summary>
    /// Source is the data column (e.g. "[Qty]") that fills a template field; empty when none.
    /// </summary>
    public class FieldSet
    {
        public string Source = "";
    }

    /// <summary>
    /// A copied class setting: the WHERE clause and the serialized field map.
    /// </summary>
    public class WhereAndTag
    {
        public string Where;
        public string Tag;
    }
}
