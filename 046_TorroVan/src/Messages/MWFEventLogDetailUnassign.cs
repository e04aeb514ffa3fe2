/*
 * Defines an event-log detail with no data of its own; it serializes only the inherited sdstype,
 * which GetType().Name fills, so the class name is the content and a rename changes the JSON
 * written.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailUnassign : MWFEventLogDetail
	{



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailUnassign() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailUnassign
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailUnassign(MWFEventLogDetailUnassign toCopy) : base(toCopy)
        {
        }

        /// <summary>
        /// base.Initialize goes first so base defaults apply before these.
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
