using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskReassignData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskReassignData : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskReassignData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskReassignData(MTaskReassignData toCopy)
		{
			// Data is cloned through its runtime type. A derived MTaskData such as MTaskMoveData
			// therefore keeps its extra fields, since each derived type shown has a copy
			// constructor taking its own type.
			Data = toCopy.Data != null ? (MTaskData)System.Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
			NewUser = toCopy.NewUser != null ? (MCode)System.Activator.CreateInstance(toCopy.NewUser.GetType(), toCopy.NewUser) : null;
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
		/// Empty, so Initialize leaves Data and NewUser as they are.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// Data
		/// </summary>
		[JsonProperty(PropertyName = "data")]
		public MTaskData Data;

		/// <summary>
		/// NewUser
		/// </summary>
		[JsonProperty(PropertyName = "newUser")]
		public MCode NewUser;
	}
}
