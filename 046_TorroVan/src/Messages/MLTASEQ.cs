#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Sequence in a LTA.
	/// </summary>
	[Serializable()]
	public class MLTASEQ : IMessage
	{
		/// <summary>
		/// Id of the sequence.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public long Id;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTASEQ"/> class.
		/// </summary>
		public MLTASEQ()
		{
			// Id is a long and is not nullable, so a new sequence has Id 0 until it is set.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTASEQ"/> class.
		/// </summary>
		public MLTASEQ(MLTASEQ toCopy)
		{
			// A long copies by value, so the copy is independent of the source.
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
	}
}
