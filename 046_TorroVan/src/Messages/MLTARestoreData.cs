#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Defines the helding container of the storage persistent identifier.
	/// </summary>
	[Serializable()]
	public class MLTARestoreData : IMessage
	{
		/// <summary>
		/// Root storing identifier.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "ltaId")]
		public MLTAID LtaId;

		/// <summary>
		/// Transfer storing identifier.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "transferId")]
		public MLTATransferID TransferId;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARestoreData"/> class.
		/// </summary>
		public MLTARestoreData()
		{
			// Both ids start null; a restore with neither set is not rejected here.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARestoreData"/> class.
		/// </summary>
		public MLTARestoreData(MLTARestoreData toCopy)
		{
			// Each id is copied through its runtime type's copy constructor, so the copy shares no
			// id object with the source; null stays null.
			this.LtaId = toCopy.LtaId != null ? (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), new object[]{toCopy.LtaId}) : null;
			this.TransferId = toCopy.TransferId != null ? (MLTATransferID)Activator.CreateInstance(toCopy.TransferId.GetType(), new object[]{toCopy.TransferId}) : null;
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
