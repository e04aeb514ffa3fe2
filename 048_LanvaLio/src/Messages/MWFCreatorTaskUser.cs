/*
 * Adds no fields to MWFTaskUser. Construction, copying and Initialize all defer to the base, so it
 * differs from its base only in its type.
 */
namespace LanvaLio.Messages
{
    using System;

    [Serializable]
    public class MWFCreatorTaskUser : MWFTaskUser
    {
        public MWFCreatorTaskUser() :
            base()
        {
            InitializeSpecificFields();
        }

        public MWFCreatorTaskUser(MWFCreatorTaskUser toCopy) :
            base(toCopy)
        {
        }

        #region Initialize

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
