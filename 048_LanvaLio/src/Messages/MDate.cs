/*
 * Wraps a single DateTime under the JSON key value.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDate	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region Value property -----------------------------------------------------------------

		[JsonProperty(PropertyName = "value")]
		public System.DateTime Value { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		/// <summary>
		/// The hook assigns nothing, so Value stays DateTime.MinValue until it is set.
		/// </summary>
		public MDate() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// DateTime is a value type, so this copies the whole value, Kind included. toCopy must not
		/// be null.
		/// </summary>
		public MDate( MDate toCopy ) 
		{
			Value = toCopy.Value;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields()
		{

		}

		#endregion
	}
}
