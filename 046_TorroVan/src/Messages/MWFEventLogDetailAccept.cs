/*
 * Marks an event-log detail of the accept kind that carries no fields of its own; its JSON holds
 * only the inherited sdstype value, which the base class takes from GetType().Name, so renaming
 * this class changes what is written.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailAccept : MWFEventLogDetail
	{



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailAccept() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailAccept
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailAccept(MWFEventLogDetailAccept toCopy) : base(toCopy)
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
