using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskFullInfo Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskFullInfo : MTaskInfo
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskFullInfo() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskFullInfo(MTaskFullInfo toCopy) : base (toCopy)
		{
			// The base chain copies the MTaskInfo, MTaskCreateData and MTaskData fields first.
			// ObjectInfo is rebuilt through its runtime type, so that type needs a copy
			// constructor. A null ObjectInfo stays null.
			ObjectInfo = toCopy.ObjectInfo != null ? (MDCObjectInfo)Activator.CreateInstance(toCopy.ObjectInfo.GetType(), toCopy.ObjectInfo) : null;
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
		/// Empty, so a reset keeps ObjectInfo.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// ObjectInfo
		/// </summary>
		[JsonProperty(PropertyName = "objectInfo")]
		public MDCObjectInfo ObjectInfo;
	}
}
