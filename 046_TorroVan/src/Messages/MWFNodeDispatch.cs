using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    public class MWFNodeDispatch : MWFNodeUI {
        /// <summary>
        /// LinkDirection is a plain string; no set of allowed values is given in this class.
        /// </summary>
        [JsonProperty(PropertyName = "linkCategory")]
        public MCode LinkCategory;

        [JsonProperty(PropertyName = "linkDirection")]
        public string LinkDirection;

        [JsonProperty(PropertyName = "workflowCode")]
        public MCode WorkflowCode;

        /// <summary>
        /// Starts empty, never null; the copy gets a new list that shares its MCode items with the
        /// source.
        /// </summary>
        [JsonProperty(PropertyName = "userGroupFilter")]
        public IList<MCode> UserGroupFilter = new List<MCode>();



        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeDispatch'.</para>
        /// </summary>
        public MWFNodeDispatch() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeDispatch', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'LinkCategory' must be initialized separately.</para>
        ///   <para>Field 'LinkDirection' must be initialized separately.</para>
        ///   <para>Field 'WorkflowCode' must be initialized separately.</para>
        ///   <para>Field 'UserGroupFilter' must be initialized separately.</para>
        /// </summary>
        public MWFNodeDispatch(MWFNodeDispatch toCopy) : base(toCopy) {
            // Link category and workflow code are cloned through their runtime type's copy
            // constructor; null stays null.
            this.LinkCategory = toCopy.LinkCategory != null ? (MCode) Activator.CreateInstance(toCopy.LinkCategory.GetType(), new object[] { toCopy.LinkCategory }) : null;
            this.LinkDirection = toCopy.LinkDirection;
            this.WorkflowCode = toCopy.WorkflowCode != null ? (MCode) Activator.CreateInstance(toCopy.WorkflowCode.GetType(), new object[] { toCopy.WorkflowCode }) : null;
            this.UserGroupFilter = new List<MCode>(toCopy.UserGroupFilter);
        }

            
        /// <summary>
        /// Node defaults come first; this class adds none of its own.
        /// </summary>
        public override void Initialize() {
            // Initialize parent's fields
            base.Initialize();

            // Initialize this instance's fields
            InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }

    }
}
