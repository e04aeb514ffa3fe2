/*
 * Declares a generic contract for creating, duplicating and validating values of type V, with
 * validation errors reported into a caller-supplied ErrorBag.
 */
using TorroVan.LowLevel;

namespace TorroVan.ValueDescription
{
    public interface ValueDescription<V>
    {
        V CreateValue();
        V DuplicateValue(V toDuplicate);
        System.Type GetValueType();
        void ValidateValue(V value, ErrorBag errorBag);
    }
}
