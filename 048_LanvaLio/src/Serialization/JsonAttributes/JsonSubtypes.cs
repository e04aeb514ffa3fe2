namespace LanvaLio.Serialization.JsonAttributes
{
    /// <summary>
    /// The messages' subtype converter, picked by the "sdstype" discriminator: hands on to the
    /// JsonSubTypes package.
    /// </summary>
    public class JsonSubtypes : global::JsonSubTypes.JsonSubtypes
    {
        public JsonSubtypes()
        {
        }

        public JsonSubtypes(string typeMappingPropertyName) : base(typeMappingPropertyName)
        {
        }
    }
}
