using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskMoveData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskMoveData : MTaskData
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskMoveData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskMoveData(MTaskMoveData toCopy) : base (toCopy)
		{
			// The base copy constructor copies the shared task fields. Only Operator and NewBasket
			// are cloned here, and a null code stays null.
			Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
			NewBasket = toCopy.NewBasket != null ? (MCode)Activator.CreateInstance(toCopy.NewBasket.GetType(), toCopy.NewBasket) : null;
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
		/// Empty, so Initialize leaves Operator and NewBasket as they are.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// Operator
		/// </summary>
		[JsonProperty(PropertyName = "operator")]
		public MCode Operator;

		/// <summary>
		/// NewBasket
		/// </summary>
		[JsonProperty(PropertyName = "newBasket")]
		public MCode NewBasket;
	}
}
