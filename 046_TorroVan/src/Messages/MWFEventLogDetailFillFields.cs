/*
 * Holds two MEventLogForm values, one under workflowForm and one under objectForm, beside the
 * inherited sdstype that names this class. Either may be null; the copy constructor rebuilds each
 * present form rather than sharing it.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailFillFields : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "workflowForm")]
        public MEventLogForm WorkflowForm;

		[JsonProperty(PropertyName = "objectForm")]
        public MEventLogForm ObjectForm;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailFillFields() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailFillFields
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailFillFields(MWFEventLogDetailFillFields toCopy) : base(toCopy)
        {
            // Activator calls the constructor of the form's runtime type that takes that form, so
            // a derived form stays derived in the copy; a type lacking that constructor makes the
            // call throw.
            WorkflowForm = toCopy.WorkflowForm != null ? (MEventLogForm)Activator.CreateInstance(toCopy.WorkflowForm.GetType(), toCopy.WorkflowForm) :  null;
            ObjectForm = toCopy.ObjectForm != null ? (MEventLogForm)Activator.CreateInstance(toCopy.ObjectForm.GetType(), toCopy.ObjectForm) :  null;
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
