/*
 * Bundles three workflow forms and an index card for a fill-fields save. The copy constructor
 * rebuilds each form through its runtime type's copy constructor; for MWFForm that gives a new
 * group list holding the same group objects, so field edits through one copy reach the other.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFFillFieldsSaveData : IMessage
    {
        [JsonProperty(PropertyName = "formToUpdate")]
        public MWFForm FormToUpdate;

        [JsonProperty(PropertyName = "formFromPicker")]
        public MWFForm FormFromPicker;

        [JsonProperty(PropertyName = "formToCompare")]
        public MWFForm FormToCompare;

        [JsonProperty(PropertyName = "objectIndexCard")]
        public MIndexCard ObjectIndexCard;

		public MWFFillFieldsSaveData() : base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// A null source member stays null; each non-null member's type needs a constructor taking
		/// an instance of itself.
		/// </summary>
		public MWFFillFieldsSaveData(MWFFillFieldsSaveData toCopy) 
		{
			FormToUpdate = toCopy.FormToUpdate != null ? (MWFForm)Activator.CreateInstance(toCopy.FormToUpdate.GetType(), toCopy.FormToUpdate) : null;
			FormFromPicker = toCopy.FormFromPicker != null ? (MWFForm)Activator.CreateInstance(toCopy.FormFromPicker.GetType(), toCopy.FormFromPicker) : null;
			FormToCompare = toCopy.FormToCompare != null ? (MWFForm)Activator.CreateInstance(toCopy.FormToCompare.GetType(), toCopy.FormToCompare) : null;
			ObjectIndexCard = toCopy.ObjectIndexCard != null ? (MIndexCard)Activator.CreateInstance(toCopy.ObjectIndexCard.GetType(), toCopy.ObjectIndexCard) : null;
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
