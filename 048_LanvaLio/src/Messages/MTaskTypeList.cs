using System;
using System.Resources;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Represents a list of task types.
	/// </summary>
	[Serializable]
	public class MTaskTypeList : IMessage
	{
		#region variables
		#region properties variables
		/// <summary>
		/// List of task type codes.
		/// </summary>
		[JsonProperty(PropertyName = "taskTypes")]
		public IList<MCode> TaskTypes { get; set; } = new List<MCode>();
		#endregion

		//--------------------------------------------------------------------------
		//
		// Constructor
		//
		//--------------------------------------------------------------------------

		/// <summary>
		/// Creates a new message object.
		/// </summary>
		 public MTaskTypeList(): base()
		{
			 // The list of task type codes starts empty from its initializer; there are no other
			 // defaults.
			 InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor. Creates a new object based on the data of the passed object.
		/// </summary>
		/// <param name="toCopy">Object to copy.</param>
		public MTaskTypeList(MTaskTypeList toCopy): base()
		{
			// The new list is independent of the source, but the MCode entries are the same
			// references.
			this.TaskTypes = new List<MCode>( toCopy.TaskTypes);
		}
		#endregion

		#region methods

		/// <summary>
		/// Set all properties to their initial values.
		/// </summary>
		public virtual void Initialize()
		{
			// Initialize does not clear TaskTypes, because InitializeSpecificFields is empty.
			InitializeSpecificFields();
		}
	
		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
