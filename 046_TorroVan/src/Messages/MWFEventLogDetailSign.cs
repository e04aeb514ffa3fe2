/*
 * Carries the signedObjects list of MEventLogReferenceSignedObject entries beside the inherited
 * sdstype value that names this class. The list starts empty, and each copy gets a separate list.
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
    public class MWFEventLogDetailSign : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "signedObjects")]
        public IList<MEventLogReferenceSignedObject> SignedObjects = new List<MEventLogReferenceSignedObject>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailSign() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailSign
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailSign(MWFEventLogDetailSign toCopy) : base(toCopy)
        {
            // Entries are shared with toCopy but membership is not: adding to one list leaves the
            // other as it was, and a null source list throws.
            SignedObjects = new List<MEventLogReferenceSignedObject>(toCopy.SignedObjects);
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
