/*
 * Base control implementing IEditableObject with empty edit hooks; IsValid defaults to true, and
 * CanAccept and CanCancel both defer to it, so overriding IsValid alone changes all three.
 */
using System.ComponentModel;
using global::System.Windows;

namespace RenvaVel
{
    public class EditableControl : CustomControl, IEditableObject
    {
        public virtual void BeginEdit()
        {
        }

        public virtual void CancelEdit()
        {
        }

        public virtual void EndEdit()
        {
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual bool CanAccept()
        {
            return IsValid();
        }

        public virtual bool CanCancel()
        {
            return IsValid();
        }
    }
}
