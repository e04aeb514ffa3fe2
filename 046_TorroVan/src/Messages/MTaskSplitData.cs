using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskSplitData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskSplitData : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskSplitData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskSplitData(MTaskSplitData toCopy)
		{
			// This is a shallow copy. The new list holds the same MTaskCreateData objects as the
			// source. A null SubTasks throws ArgumentNullException.
			SubTasks = new List<MTaskCreateData>(toCopy.SubTasks);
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
		/// Empty, so Initialize keeps SubTasks.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// SubTasks
		/// </summary>
		[JsonProperty(PropertyName = "subTasks")]
		public IList<MTaskCreateData> SubTasks = new List<MTaskCreateData>();
	}
}
