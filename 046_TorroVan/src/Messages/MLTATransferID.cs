#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Id of a transfer.
	/// </summary>
	[Serializable()]
	public class MLTATransferID : IMessage
	{
		/// <summary>
		/// Id of the transfer.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public string Id;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTATransferID"/> class.
		/// </summary>
		public MLTATransferID()
		{
			// Id starts null here, while the string overload below sets it directly.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTATransferID"/> class.
		/// </summary>
		public MLTATransferID(MLTATransferID toCopy)
		{
			this.Id = toCopy.Id;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTATransferID"/> class.
		/// </summary>
		public MLTATransferID(string id)
		{
			// The value is stored as given; null or empty is accepted.
			this.Id = id;
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			// Requiring the exact runtime type means a subclass instance never equals a base
			// instance, even with the same Id.
			if (obj == null || (this.GetType() != obj.GetType()))
			{
				return false;
			}
			var other = (MLTATransferID)obj;
			// Ids are compared with ordinal string equality; two instances with null Id are equal.
			return (this.Id == other.Id);
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// A constant hash keeps Equals and GetHashCode consistent, because every pair of equal
			// ids gets the same hash.
			return 0;
		}
	}
}
