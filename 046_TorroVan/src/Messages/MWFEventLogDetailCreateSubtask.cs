/*
 * Holds a reference to a subtask as an MEventLogReferenceTask and a LockParent flag, written as
 * subtask and lockParent beside the inherited sdstype that names this class.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailCreateSubtask : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "subtask")]
        public MEventLogReferenceTask Subtask;

		/// <summary>
		/// LockParent is a plain bool, so it is false until set.
		/// </summary>
		[JsonProperty(PropertyName = "lockParent")]
        public Boolean LockParent;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailCreateSubtask() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailCreateSubtask
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailCreateSubtask(MWFEventLogDetailCreateSubtask toCopy) : base(toCopy)
        {
			// The subtask reference is rebuilt through Activator using its runtime type and the
			// constructor that takes that value, so a derived reference keeps its type; null stays
			// null.
			Subtask = toCopy.Subtask != null ? (MEventLogReferenceTask)Activator.CreateInstance(toCopy.Subtask.GetType(), toCopy.Subtask) :  null;
			LockParent = toCopy.LockParent;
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
