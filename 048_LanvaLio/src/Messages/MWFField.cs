/*
 * Workflow form field with no members of its own; both constructors and Initialize defer to the
 * base form field.
 */
using System;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFField : MFormField
  {
    public MWFField()
    {
      InitializeSpecificFields();
    }

    public MWFField(MWFField toCopy) : base(toCopy)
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
