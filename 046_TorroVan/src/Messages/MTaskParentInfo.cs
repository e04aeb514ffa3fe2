using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskParentInfo Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskParentInfo : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskParentInfo() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskParentInfo(MTaskParentInfo toCopy)
		{
			// The code is cloned through its runtime type. LockParent is a bool and copies by
			// value.
			ActiveTaskParentId = toCopy.ActiveTaskParentId != null ? (MCode)System.Activator.CreateInstance(toCopy.ActiveTaskParentId.GetType(), toCopy.ActiveTaskParentId) : null;
			LockParent = toCopy.LockParent;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public virtual void Initialize()
		{
			// Fields specific to this class
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// This is the only field reset here. It repeats the bool default so that Initialize
			// also clears a lock that was set earlier.
			LockParent = false;
		}

		// Reference attributes
		/// <summary>
		/// ActiveTaskParentId
		/// </summary>
		[JsonProperty(PropertyName = "activeTaskParentId")]
		public MCode ActiveTaskParentId;

		/// <summary>
		/// LockParent
		/// </summary>
		[JsonProperty(PropertyName = "lockParent")]
		public bool LockParent;
	}
}
