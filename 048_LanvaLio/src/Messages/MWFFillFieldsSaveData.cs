/*
 * Bundles three workflow forms and an index card under camelCase JSON names as one message.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFFillFieldsSaveData : IMessage
  {
    public MWFFillFieldsSaveData()
    {
      InitializeSpecificFields();
    }

    public MWFFillFieldsSaveData(MWFFillFieldsSaveData toCopy)
    {
      // Each non-null member is rebuilt by passing it to a constructor of its own runtime type.
      // For MWFForm this reaches its copy constructor, which builds a new Groups list over the
      // same group objects; null stays null.
      FormToUpdate = (toCopy.FormToUpdate != null ? (MWFForm) Activator.CreateInstance(toCopy.FormToUpdate.GetType(), toCopy.FormToUpdate) : null);
      FormFromPicker = (toCopy.FormFromPicker != null ? (MWFForm) Activator.CreateInstance(toCopy.FormFromPicker.GetType(), toCopy.FormFromPicker) : null);
      FormToCompare = (toCopy.FormToCompare != null ? (MWFForm) Activator.CreateInstance(toCopy.FormToCompare.GetType(), toCopy.FormToCompare) : null);
      ObjectIndexCard = (toCopy.ObjectIndexCard != null ? (MIndexCard) Activator.CreateInstance(toCopy.ObjectIndexCard.GetType(), toCopy.ObjectIndexCard) : null);
    }

    [JsonProperty(PropertyName = "formToUpdate")]
    public MWFForm FormToUpdate { get; set; }
    [JsonProperty(PropertyName = "formFromPicker")]
    public MWFForm FormFromPicker { get; set; }
    [JsonProperty(PropertyName = "formToCompare")]
    public MWFForm FormToCompare { get; set; }
    [JsonProperty(PropertyName = "objectIndexCard")]
    public MIndexCard ObjectIndexCard { get; set; }

    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
