using System;

namespace TorroVan.JsonValidators
{
    /// <summary>
    /// Checks raw JSON text before it is deserialized; CanValidate selects validators by target type.
    /// </summary>
    public interface IJsonValidator
    {
        void Validate(string json);
        bool CanValidate(Type type);
    }
}
