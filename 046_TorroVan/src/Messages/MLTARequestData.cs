#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Base data on a LTA request.
	/// </summary>
	[Serializable()]
	public class MLTARequestData : IMessage
	{
		/// <summary>
		/// An archive.
		/// </summary>
		public static readonly string TYPE_STORE = "S";

		/// <summary>
		/// A restore.
		/// </summary>
		public static readonly string TYPE_RESTORE = "R";

		/// <summary>
		/// A check.
		/// </summary>
		public static readonly string TYPE_CHECK = "C";

		/// <summary>
		/// Equivalent to all possible values of type.
		/// </summary>
		public static readonly string[] ALL_TYPE = { TYPE_STORE, TYPE_RESTORE, TYPE_CHECK };

		/// <summary>
		/// Code.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// RDM object (folder to store or restore, ...)
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "object")]
		public MCode Object;

		/// <summary>
		/// Data specific for a restore.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "ltaId")]
		public MLTAID LtaId;

		/// <summary>
		/// Data specific for a restore.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "transfer")]
		public MLTATransferID Transfer;

		/// <summary>
		/// The type of the request.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "type")]
		public string Type;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARequestData"/> class.
		/// </summary>
		public MLTARequestData()
		{
			// Every reference field starts null, and nothing here fills Code, Object, LtaId or
			// Transfer by default.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARequestData"/> class.
		/// </summary>
		public MLTARequestData(MLTARequestData toCopy)
		{
			// Each reference field is copied through its runtime type's copy constructor, so a
			// derived MCode keeps its type and is not shared with the source.
			this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[]{toCopy.Code}) : null;
			this.Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), new object[]{toCopy.Object}) : null;
			// LtaId and Transfer may be null, for instance on a store request; null is copied as
			// null.
			this.LtaId = toCopy.LtaId != null ? (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), new object[]{toCopy.LtaId}) : null;
			this.Transfer = toCopy.Transfer != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Transfer.GetType(), new object[]{toCopy.Transfer}) : null;
			// Type is copied as given; nothing here checks it against ALL_TYPE.
			this.Type = toCopy.Type;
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
