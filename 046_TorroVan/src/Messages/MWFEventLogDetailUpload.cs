/*
 * Holds the uploadedObjects list of MEventLogReferenceDCObject entries, the same element type the
 * create-object detail uses, beside the inherited sdstype naming this class. The list starts
 * empty.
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
    public class MWFEventLogDetailUpload : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "uploadedObjects")]
        public IList<MEventLogReferenceDCObject> UploadedObjects = new List<MEventLogReferenceDCObject>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailUpload() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailUpload
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailUpload(MWFEventLogDetailUpload toCopy) : base(toCopy)
        {
            // A new list with the same entries, so adds or removes on the copy do not reach
            // toCopy; a null source list throws.
            UploadedObjects = new List<MEventLogReferenceDCObject>(toCopy.UploadedObjects);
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
