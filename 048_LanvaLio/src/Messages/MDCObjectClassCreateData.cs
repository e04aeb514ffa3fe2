/*
 * Extends the class update data with the code that identifies the class, so one message carries
 * labels, descriptions, index model and code.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectClassCreateData	:	MDCObjectClassUpdateData
	{
		#region Property -----------------------------------------------------------------------

		#region Code property ------------------------------------------------------------------

		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectClassCreateData() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// base(toCopy) copies the labels, descriptions and index model first. Only the code is
		/// cloned here.
		/// </summary>
		public MDCObjectClassCreateData( MDCObjectClassCreateData toCopy ) : base( toCopy )
		{
			Code = toCopy.Code != null ? ( MCode )Activator.CreateInstance( toCopy.Code.GetType(), new object[] { toCopy.Code } ) : null;
		}

		/// <summary>
		/// Runs the update-data hook before this class's own hook.
		/// </summary>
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
