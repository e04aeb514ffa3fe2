/*
 * Describes a display zone: its code, the codes of the panels to show and the code of the panel to
 * focus. No code here ties PanelToFocus to an entry in PanelsToDisplay.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectDisplayZone	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region Code property ------------------------------------------------------------------

		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
	
		#endregion
	
		#region PanelsToDisplay property -------------------------------------------------------

		[JsonProperty(PropertyName = "panelsToDisplay")]
		public IList< MCode > PanelsToDisplay { get; set; } = new List< MCode >();
	
		#endregion
	
		#region PanelToFocus property ----------------------------------------------------------

		[JsonProperty(PropertyName = "panelToFocus")]
		public MCode PanelToFocus { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectDisplayZone() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Both single codes are cloned from their runtime types. PanelsToDisplay gets a new list
		/// over the same MCode objects and keeps their order, because the List constructor copies
		/// elements in sequence. A null list in toCopy throws ArgumentNullException.
		/// </summary>
		public MDCObjectDisplayZone( MDCObjectDisplayZone toCopy ) 
		{
			Code = toCopy.Code != null ? ( MCode )Activator.CreateInstance( toCopy.Code.GetType(), new object[] { toCopy.Code } ) : null;
			PanelsToDisplay = new List< MCode >( toCopy.PanelsToDisplay );
			PanelToFocus = toCopy.PanelToFocus != null ? ( MCode )Activator.CreateInstance( toCopy.PanelToFocus.GetType(), new object[] { toCopy.PanelToFocus } ) : null;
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
