/*
 * Narrows a search to one workflow code, on top of the paging and deleted-object flag from
 * MWFSearchBaseData. Constructors and Initialize let the base act first, so
 * HideLogicallyDeletedObjects is false on a new object.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFSearchData : MWFSearchBaseData
    {
        [JsonProperty(PropertyName = "workflow")]
        public MCode Workflow;

        public MWFSearchData()
        {
            InitializeSpecificFields();
        }

        public MWFSearchData(MWFSearchData toCopy) : base(toCopy)
        {
            Workflow = (null != toCopy.Workflow) ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow) : default(MCode);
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
