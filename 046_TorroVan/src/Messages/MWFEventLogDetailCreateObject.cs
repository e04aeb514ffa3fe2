/*
 * Carries a list of MEventLogReferenceDCObject entries, written as createdObjects next to the
 * inherited sdstype that names this class. The list starts empty, and the copy constructor gives
 * the copy its own list.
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
    public class MWFEventLogDetailCreateObject : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "createdObjects")]
        public IList<MEventLogReferenceDCObject> CreatedObjects = new List<MEventLogReferenceDCObject>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailCreateObject() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailCreateObject
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailCreateObject(MWFEventLogDetailCreateObject toCopy) : base(toCopy)
        {
            // The new list shares its entries with toCopy's list but not its membership, so later
            // adds or removes stay on one side; a null source list makes the constructor throw.
            CreatedObjects = new List<MEventLogReferenceDCObject>(toCopy.CreatedObjects);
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
