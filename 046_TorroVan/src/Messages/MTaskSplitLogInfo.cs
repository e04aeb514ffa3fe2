using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskSplitLogInfo Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskSplitLogInfo : MLoggingDetail
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskSplitLogInfo() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskSplitLogInfo(MTaskSplitLogInfo toCopy) : base (toCopy)
		{
			// The list is new but its MCode items are shared with the source. A null SubTasks
			// throws ArgumentNullException.
			SubTasks = new List<MCode>(toCopy.SubTasks);
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Initialize()
		{
			// Base class
			base.Initialize();

			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Empty, so a reset leaves SubTasks as it is.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// SubTasks
		/// </summary>
		[JsonProperty(PropertyName = "subTasks")]
		public IList<MCode> SubTasks = new List<MCode>();
	}
}
