/*
 * A concrete event log detail with no fields of its own. When serialized, its sdstype value is the
 * class name MWFEventLogDetailAccept, taken from the base's SdsType.
 */
namespace LanvaLio.Messages
{
    using System;

    [Serializable]
    public class MWFEventLogDetailAccept : MWFEventLogDetail
    {
        public MWFEventLogDetailAccept() :
            base()
        {
            InitializeSpecificFields();
        }

        public MWFEventLogDetailAccept(MWFEventLogDetailAccept toCopy) :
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
