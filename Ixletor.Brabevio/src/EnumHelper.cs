/*
 * Converts a string to an enum member by quoting it and deserializing it as JSON with
 * StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ixletor.Brabevio
{
    public static class EnumHelper
    {
        public static T ToEnum<T>(this string value)
        {
            JsonSerializerSettings options = new JsonSerializerSettings { Converters = { new StringEnumConverter() } };
            return JsonConvert.DeserializeObject<T>('"' + value + '"', options);
        }
    }
}
