using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorroVan.JsonConverters;
using TorroVan.JsonValidators;
using TorroVan.Messages;
using Newtonsoft.Json;
using System.Web;

namespace TorroVan.Tools
{
    /// <summary>
    /// Class: TorroVanMessageSerializer
    /// 
    /// Class for abstracting the underlying serializer.
    /// </summary>
    public class TorroVanMessageSerializer
    {
        /// <summary>
        /// The custom converters.
        /// </summary>
        private readonly JsonConverter[] customConverters = new JsonConverter[]
                                                                {
                                                                    new MCodeConverter(),
                                                                    new MStateConverter(), new MBoolConverter(),
                                                                    new MIntegerConverter(), new MLongConverter(),
                                                                    new MStringConverter(), new MPathConverter()
                                                                };

        /// <summary>
        /// The custom JSON validators.
        /// </summary>
        private readonly IJsonValidator[] customJsonValidators = new IJsonValidator[]
                                                                 {
                                                                     new MServerErrorJsonValidator()
                                                                 };

        /// <summary>
        /// Serialization method that serializes object into JSON string.
        /// </summary>
        /// <returns>A serialized JSON string.</returns>
        public string SerializeObject(object objectToSerialize, params JsonConverter[] additionalConverters)
        {
            // Built-in converters come first, so Json.NET tries them before any additional
            // converters for the same type.
            List<JsonConverter> usedConverters = new List<JsonConverter>();
            usedConverters.AddRange(this.customConverters);
            if ((additionalConverters != null) && (additionalConverters.Any()))
            {
                usedConverters.AddRange(additionalConverters);
            }

            var serializer = JsonSerializer.Create(new JsonSerializerSettings
                                                       {
                                                           NullValueHandling = NullValueHandling.Ignore, 
                                                           DateTimeZoneHandling = DateTimeZoneHandling.Utc, 
                                                           MaxDepth = int.MaxValue
                                                       });

            foreach (var converter in usedConverters)
            {
                serializer.Converters.Add(converter);
            }

            var result = new StringBuilder();

            using (var stringWriter = new StringWriter(result))
            using (JsonWriter writer = new JsonTextWriter(stringWriter))
            {
                // Serializing against the runtime type keeps the properties of derived classes. A
                // null object throws here.
                serializer.Serialize(writer, objectToSerialize, objectToSerialize.GetType());
            }

            return result.ToString();
        }

        /// <summary>
        /// Deserialization method that deserializes JSON object into object of specified type. 
        /// </summary>
        /// <typeparam name="T">The type of the result.</typeparam>
        /// <param name="serializedObject">Previously serialized object.</param>
        /// <returns>A desarialized object of specified type.</returns>
        public T DeserializeObject<T>(string serializedObject, params JsonConverter[] additionalConverters)
        {
            // Validators run on the raw JSON before deserializing, so a server error payload can
            // be caught before it is mapped to T.
            foreach (var validator in this.customJsonValidators.Where(v => v.CanValidate(typeof(T))))
            {
                validator.Validate(serializedObject);
            }

            List<JsonConverter> usedConverters = new List<JsonConverter>();
            usedConverters.AddRange(this.customConverters);
            if ((additionalConverters != null) && (additionalConverters.Any()))
            {
                usedConverters.AddRange(additionalConverters);
            }

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.NullValueHandling = NullValueHandling.Ignore;
            settings.DateTimeZoneHandling = DateTimeZoneHandling.Utc;
            settings.MaxDepth = int.MaxValue;
            // This guard always passes, because the built-in converters are always present.
            if ((usedConverters != null) && (usedConverters.Count > 0))
            {
                settings.Converters = usedConverters;
            }

            return JsonConvert.DeserializeObject<T>(serializedObject, settings);
        }

        /// <summary>
        /// Serializes an MMessage object for use in url path or query string.
        /// </summary>
        /// <param name="objectToSerialize">The object to serialize</param>
        /// <param name="isQueryValue">If true, the <paramref name="objectToSerialize"/> is serialized as expected in query strings of urls, otherwise standard serialization is omitted</param>
        /// <param name="queryValueEncoding">The required encoding to use when serializing query values (which actually not currently supported by Virtual JSON Rest API). The default is UTF-8.</param>
        /// <remarks>Due to IIS virtual path parser obviously unable to decode UTF-8 URL's, querly values are serialized in byte encoding. But this behaviour is not being tested due to the lack of support for query values of the server.</remarks>
        public string SerializeUrlParameter(object objectToSerialize, bool isQueryValue, Encoding queryValueEncoding, params JsonConverter[] additionalConverters)
        {
            if (objectToSerialize == null)
            {
                return null;
            }

            string serializedUrlValue = null;

            // Wrapper types give their bare inner value with no URL encoding, so the caller must
            // encode it if needed.
            if (objectToSerialize is MCode)
            {
                return ((MCode)objectToSerialize).Code;
            }

            if (objectToSerialize is MBool)
            {
                // bool.ToString gives "True" or "False" with a capital letter.
                return ((MBool)objectToSerialize).Value.ToString();
            }

            if (objectToSerialize is MInteger)
            {
                return ((MInteger)objectToSerialize).Value.ToString();
            }

            if (objectToSerialize is MLong)
            {
                return ((MLong)objectToSerialize).Value.ToString();
            }

            if (objectToSerialize is MPath)
            {
                return ((MPath)objectToSerialize).Path;
            }

            if (objectToSerialize is MState)
            {
                return ((MState)objectToSerialize).Value;
            }

            if (objectToSerialize is MString)
            {
                return ((MString)objectToSerialize).Value;
            }

            // Always true at this point, because serializedUrlValue is only set below.
            if (serializedUrlValue == null)
            {
                if (!isQueryValue)
                {
                    // If the serialized original is directly passed as path parameter.
                    serializedUrlValue = objectToSerialize.ToString();
                }
                else
                {
                    // Query values are sent as URL-encoded JSON. A null encoding falls back to
                    // UTF-8.
                    serializedUrlValue = HttpUtility.UrlEncode(this.SerializeObject(objectToSerialize, additionalConverters), queryValueEncoding ?? Encoding.UTF8);
                }
            }

            return serializedUrlValue;
        }
    }
}
