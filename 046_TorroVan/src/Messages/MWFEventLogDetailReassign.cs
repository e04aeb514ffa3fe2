/*
 * Carries one MCode under newOperator, next to the inherited sdstype that identifies this class in
 * JSON; the field starts null.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailReassign : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "newOperator")]
        public MCode NewOperator;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailReassign() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailReassign
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailReassign(MWFEventLogDetailReassign toCopy) : base(toCopy)
        {
            // The MCode is duplicated through its runtime type's constructor taking that value, so
            // a subclass survives the copy and the copy holds its own code object; null stays
            // null.
            NewOperator = toCopy.NewOperator != null ? (MCode)Activator.CreateInstance(toCopy.NewOperator.GetType(), toCopy.NewOperator) :  null;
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
