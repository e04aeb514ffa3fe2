/*
 * Lists MEventLogReferenceWorkflowExecution entries under workflowExecutions, alongside the
 * inherited sdstype that names this class. The list starts empty, and copies receive their own
 * list object.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailDispatch : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "workflowExecutions")]
        public IList<MEventLogReferenceWorkflowExecution> WorkflowExecutions = new List<MEventLogReferenceWorkflowExecution>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailDispatch() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailDispatch
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailDispatch(MWFEventLogDetailDispatch toCopy) : base(toCopy)
        {
            // The copied list holds the same entries as toCopy's, so the entries themselves are
            // shared while adds and removes are not; a null source list makes the constructor
            // throw.
            WorkflowExecutions = new List<MEventLogReferenceWorkflowExecution>(toCopy.WorkflowExecutions);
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
