using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task for filling fields of a workflow's form
  /// </summary>
  [Serializable]
  public class MWFTaskFillFields : MWFTask
  {
    /// <summary>
    /// Field list
    /// </summary>
    [JsonProperty(PropertyName = "workflowForm")]
    public MWFForm WorkflowForm;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskFillFields() : base()
    {
      // The hook is empty, so WorkflowForm stays null until set.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskFillFields(MWFTaskFillFields toCopy) : base(toCopy)
    {
      // The form is copied by its runtime type's copy constructor, so a derived form class is
      // kept; null stays null.
      WorkflowForm = toCopy.WorkflowForm != null ? (MWFForm)Activator.CreateInstance(toCopy.WorkflowForm.GetType(), toCopy.WorkflowForm) : null;
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public override void Initialize()
    {
      // Base reset first, then the fields of this class.
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
