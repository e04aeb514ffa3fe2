using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Task type information.
	/// </summary>
	[Serializable]
	public class MTaskTypeInfo : MTaskTypeCreateData
	{
		#region variables
		#region properties variables
		/// <summary>
		/// Task type state.
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		#endregion

		//--------------------------------------------------------------------------
		//
		// Constructor
		//
		//--------------------------------------------------------------------------

		/// <summary>
		/// Creates a new message object.
		/// </summary>
		 public MTaskTypeInfo(): base()
		{
			 // This runs after the base constructor has applied its own defaults; the method is
			 // empty, so State starts as null.
			 InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor. Creates a new object based on the data of the passed object.
		/// </summary>
		/// <param name="toCopy">Object to copy.</param>
		public MTaskTypeInfo(MTaskTypeInfo toCopy): base(toCopy)
		{
			// State is rebuilt from its runtime type after base(toCopy) has copied the inherited
			// data; a null State stays null.
			if(toCopy.State != null)
				this.State = (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
			else
				this.State = null;
		}
		#endregion

		#region methods

		/// <summary>
		/// Set all properties to their initial values.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first so that any fields this class adds later can override
			// inherited defaults.
			base.Initialize();
		
			InitializeSpecificFields();
		}
	
		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
