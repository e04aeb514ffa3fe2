/*
 * Defines a field-less event-log detail whose only JSON content is the inherited sdstype, filled
 * from GetType().Name; the class type alone distinguishes it from the other details, so a rename
 * alters the value written.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailComplete : MWFEventLogDetail
	{



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailComplete() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailComplete
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailComplete(MWFEventLogDetailComplete toCopy) : base(toCopy)
        {
        }

        /// <summary>
        /// Calling base.Initialize first keeps base defaults ahead of the empty ones here.
        /// </summary>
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
