/*
 * Create data for an object that also carries binary content, given as version create data on top
 * of the base create fields.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectCreateData	:	MDCObjectBaseCreateData
	{
		#region Property -----------------------------------------------------------------------

		#region BinaryContent property ---------------------------------------------------------

		[JsonProperty(PropertyName = "binaryContent")]
		public MDCObjectVersionCreateData BinaryContent { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectCreateData() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// base(toCopy) clones the seven base members first, and then the binary content is cloned
		/// through its runtime type.
		/// </summary>
		public MDCObjectCreateData( MDCObjectCreateData toCopy ) : base( toCopy )
		{
			BinaryContent = toCopy.BinaryContent != null ? ( MDCObjectVersionCreateData )Activator.CreateInstance( toCopy.BinaryContent.GetType(), new object[] { toCopy.BinaryContent } ) : null;
		}

		/// <summary>
		/// Chains to the base hook first. Both hooks are empty, so Initialize changes nothing.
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
