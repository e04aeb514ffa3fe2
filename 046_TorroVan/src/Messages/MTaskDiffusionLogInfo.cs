using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskDiffusionLogInfo Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskDiffusionLogInfo : MLoggingDetail
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskDiffusionLogInfo() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskDiffusionLogInfo(MTaskDiffusionLogInfo toCopy) : base (toCopy)
		{
			// The list is new but its MCode items are shared with the source. A null DiffusedTasks
			// throws ArgumentNullException.
			DiffusedTasks = new List<MCode>(toCopy.DiffusedTasks);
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
		/// Empty, so Initialize leaves DiffusedTasks as it is.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// DiffusedTasks
		/// </summary>
		[JsonProperty(PropertyName = "diffusedTasks")]
		public IList<MCode> DiffusedTasks = new List<MCode>();
	}
}
