#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Info of a transfer.
	/// </summary>
	[Serializable()]
	public class MLTATransferInfo : IMessage
	{
		/// <summary>
		/// Id of the transfer.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public MLTATransferID Id;

		/// <summary>
		/// Id of the root.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "rootId")]
		public MLTAID RootId;

		/// <summary>
		/// Date of create.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "date")]
		public DateTime Date;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTATransferInfo"/> class.
		/// </summary>
		public MLTATransferInfo()
		{
			// Id and RootId start null and Date starts at DateTime.MinValue.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTATransferInfo"/> class.
		/// </summary>
		public MLTATransferInfo(MLTATransferInfo toCopy)
		{
			// Both ids are copied through their runtime type's copy constructor; null stays null.
			this.Id = toCopy.Id != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Id.GetType(), new object[]{toCopy.Id}) : null;
			this.RootId = toCopy.RootId != null ? (MLTAID)Activator.CreateInstance(toCopy.RootId.GetType(), new object[]{toCopy.RootId}) : null;
			// DateTime is a value type, so the copy is independent.
			this.Date = toCopy.Date;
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
