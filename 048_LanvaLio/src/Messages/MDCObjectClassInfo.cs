/*
 * Adds a state to the class create data, giving a full class description. Its constructors and
 * Initialize chain through create data down to update data.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectClassInfo	:	MDCObjectClassCreateData
	{
		#region Property -----------------------------------------------------------------------

		#region State property -----------------------------------------------------------------

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectClassInfo() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// State is cloned after base(toCopy) has copied the code, labels, descriptions and index
		/// model, so the copy covers all three levels.
		/// </summary>
		public MDCObjectClassInfo( MDCObjectClassInfo toCopy ) : base( toCopy )
		{
			State = toCopy.State != null ? ( MState )Activator.CreateInstance( toCopy.State.GetType(), new object[] { toCopy.State } ) : null;
		}

		public override void Initialize()
		{
			base.Initialize();

			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields()
		{

		}

		#endregion
	}
}
