namespace TorroVan.JsonAttributes
{
    /// <summary>
    /// The messages' name for the JsonSubTypes converter: the property named in the attribute
    /// ("sdstype") holds the class name of the concrete message to create.
    /// </summary>
    public class JsonSubtypes : JsonSubTypes.JsonSubtypes
    {
        public JsonSubtypes()
        {
        }

        public JsonSubtypes(string typeMappingPropertyName) : base(typeMappingPropertyName)
        {
        }
    }
}
