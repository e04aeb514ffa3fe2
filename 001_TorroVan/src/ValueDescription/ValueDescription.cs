using System;
using TorroVan.LowLevel;

namespace TorroVan.ValueDescription
{
	/// <summary>
	/// Interface for value descriptions.</summary>
	public interface ValueDescription<V>
	{

		/// <summary>
		/// Create a new value of the right type, with default values for each field.
		/// Warning : this values respects the property to be Constant.
		/// </summary>
		V CreateValue();

		/// <summary>
		/// Duplicate a value of the right type.
		/// </summary>
		V DuplicateValue(V toDuplicate);

		/// <summary>
		/// Get the type of the value.
		/// </summary>
		Type GetValueType();

		/// <summary>
		/// Check whether all the values are within the declared scope, recursively
		/// </summary>
		void ValidateValue(V value, ErrorBag errorBag);
	}
}
