using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskDiffusionCreateData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskDiffusionCreateData : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskDiffusionCreateData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskDiffusionCreateData(MTaskDiffusionCreateData toCopy)
		{
			// The list constructor copies only the list, so the MCode items are shared with the
			// source. A null toCopy.Users throws ArgumentNullException.
			TaskType = toCopy.TaskType != null ? (MCode)System.Activator.CreateInstance(toCopy.TaskType.GetType(), toCopy.TaskType) : null;
			Users = new List<MCode>(toCopy.Users);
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
		/// Empty, so Initialize does not clear TaskType or Users.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// TaskType
		/// </summary>
		[JsonProperty(PropertyName = "taskType")]
		public MCode TaskType;

		/// <summary>
		/// Users
		/// </summary>
		[JsonProperty(PropertyName = "users")]
		public IList<MCode> Users = new List<MCode>();
	}
}
