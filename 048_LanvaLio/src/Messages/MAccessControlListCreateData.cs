using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Access control list creation data.
    /// </summary>
    [Serializable]
    public class MAccessControlListCreateData : MAccessControlListData
    {
        public MAccessControlListCreateData() : base()
        {
        }

        public MAccessControlListCreateData(MAccessControlListCreateData toCopy) : base(toCopy)
        {
        }
    }
}
