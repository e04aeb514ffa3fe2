/*
 * Workflow field definition adding nothing to the base field info; the copy constructor and
 * Initialize pass straight to the base.
 */
using System;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFFieldDefinition : MFormFieldInfo
  {
    public MWFFieldDefinition()
    {
      InitializeSpecificFields();
    }

    public MWFFieldDefinition(MWFFieldDefinition toCopy) : base(toCopy)
    {
    }

    public override void Initialize()
    {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
