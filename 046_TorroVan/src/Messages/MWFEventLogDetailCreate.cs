/*
 * Defines an event-log detail with no fields beyond the inherited sdstype, which the base class
 * sets to the class name through GetType().Name. Its type is its whole message, so renaming the
 * class changes the value written to JSON.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailCreate : MWFEventLogDetail
	{



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailCreate() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailCreate
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailCreate(MWFEventLogDetailCreate toCopy) : base(toCopy)
        {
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
