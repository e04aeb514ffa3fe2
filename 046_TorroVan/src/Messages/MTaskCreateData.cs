using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskCreateData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskCreateData : MTaskData
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskCreateData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskCreateData(MTaskCreateData toCopy) : base (toCopy)
		{
			// The base copy constructor copies the MTaskData fields first. Only the three codes
			// added here are cloned, each through its runtime type so subclasses survive. A null
			// code stays null.
			Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
			Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
			Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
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
		/// Empty, so Initialize does not clear Type, Object or Operator.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// Type
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public MCode Type;

		/// <summary>
		/// Object
		/// </summary>
		[JsonProperty(PropertyName = "object")]
		public MCode Object;

		/// <summary>
		/// Operator
		/// </summary>
		[JsonProperty(PropertyName = "operator")]
		public MCode Operator;
	}
}
