/*
 * Base for wizard pages, with default hooks that derived pages override. The dispatcher overloads
 * of Load and Save clear the error and call the parameterless forms, so overriding just those
 * forms is enough. Navigation and completion checks default to true.
 */
using System;
using System.Windows.Threading;

namespace RenvaVel
{
    public class WizardPageControl : EditableControl
    {
        public virtual String GetDescription()
        {
            return null;
        }

        /// <summary>
        /// Returns false by default, so a page that does not override this never reports itself
        /// valid.
        /// </summary>
        public virtual Boolean Validate()
        {
            return false;
        }

        public virtual void Cancel()
        {
        }

        public virtual Boolean Load()
        {
            return true;
        }
        public virtual Boolean Load(Dispatcher dispatcher, out String error)
        {
            error = null;
            return Load();
        }

        public virtual Boolean Save()
        {
            return true;
        }

        public virtual Boolean Save(Dispatcher dispatcher, out String error)
        {
            error = null;
            return Save();
        }

        public virtual Boolean Next()
        {
            return true;
        }

        public virtual Boolean CanNext()
        {
            return true;
        }

        public virtual Boolean CanFinish()
        {
            return true;
        }

        public virtual void SetFocus()
        {
        }
    }
}
