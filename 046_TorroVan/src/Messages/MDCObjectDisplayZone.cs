/*
 * Describes a zone by a code, a list of panel codes to display and one panel code to focus, for
 * JSON exchange. The copy constructor rebuilds both single codes through their runtime types.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectDisplayZone : IMessage
	{
		[JsonProperty(PropertyName = "code")]
		public MCode Code;
		
		[JsonProperty(PropertyName = "panelToFocus")]
		public MCode PanelToFocus;
		
		[JsonProperty(PropertyName = "panelsToDisplay")]
		public IList<MCode> PanelsToDisplay = new List<MCode>();
		
		public MDCObjectDisplayZone()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectDisplayZone(MDCObjectDisplayZone toCopy) : base()
		{
			Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			// Nothing ties PanelToFocus to the entries of this list, so both are copied
			// independently. The list's elements are shared with toCopy.
			PanelsToDisplay = new List<MCode>(toCopy.PanelsToDisplay);
			PanelToFocus = toCopy.PanelToFocus != null ? (MCode) Activator.CreateInstance(toCopy.PanelToFocus.GetType(), toCopy.PanelToFocus) : null;
		}
		
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
