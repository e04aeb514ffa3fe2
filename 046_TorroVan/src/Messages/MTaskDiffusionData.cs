using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskDiffusionData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskDiffusionData : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskDiffusionData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskDiffusionData(MTaskDiffusionData toCopy)
		{
			// This is a shallow copy. The new list holds the same MTaskDiffusionCreateData
			// objects, so changing an entry changes it in both. A null Data throws
			// ArgumentNullException.
			Data = new List<MTaskDiffusionCreateData>(toCopy.Data);
		}

		/// <summary>
		/// Reset
		/// </summary>
		public virtual void Initialize()
		{
			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Empty, so Data keeps its entries after Initialize.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// Data
		/// </summary>
		[JsonProperty(PropertyName = "data")]
		public IList<MTaskDiffusionCreateData> Data = new List<MTaskDiffusionCreateData>();
	}
}
