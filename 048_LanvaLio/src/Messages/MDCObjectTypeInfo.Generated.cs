/*
 * Extends the shared object type settings with the type's code, object class, state, last update
 * date and binary content template infos. It also offers lookups by code that return the first
 * match or throw ArgumentException. Construction, copying and Initialize chain onto
 * MDCObjectTypeData.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages {
	[Serializable]
	public class MDCObjectTypeInfo : MDCObjectTypeData {
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		[JsonProperty(PropertyName = "objectClass")]
		public MCode ObjectClass { get; set; }
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		[JsonProperty(PropertyName = "lastUpdateDate")]
		public DateTime LastUpdateDate { get; set; }
		[JsonProperty(PropertyName = "binaryContentTemplates")]
		public IList<MDCObjectTypeBCTemplateBaseInfo> BinaryContentTemplates { get; set; } = new List<MDCObjectTypeBCTemplateBaseInfo>();

		public MDCObjectTypeInfo() {
			InitializeSpecificFields();
		}

		public MDCObjectTypeInfo(MDCObjectTypeInfo toCopy)
			: base(toCopy) {
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			ObjectClass = toCopy.ObjectClass != null ? (MCode)Activator.CreateInstance(toCopy.ObjectClass.GetType(), toCopy.ObjectClass) : null;
			State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			LastUpdateDate = toCopy.LastUpdateDate;
			// The new list holds the source's template objects themselves, so editing a template
			// through the copy also changes it in the source.
			BinaryContentTemplates = new List<MDCObjectTypeBCTemplateBaseInfo>(toCopy.BinaryContentTemplates);
		}

        public override void Initialize() {
			base.Initialize();
          InitializeSpecificFields();
        }


        /// <summary>
        /// Walks BinaryContentTemplates in order, so if two templates share a code, the first wins.
        /// An empty list throws ArgumentException without reading templateCode. A template with a
        /// null Code, or a null templateCode once an entry is reached, throws
        /// NullReferenceException.
        /// </summary>
        public MDCObjectTypeBCTemplateBaseInfo GetBinaryContentTemplateInfo(MCode templateCode) {
            foreach (MDCObjectTypeBCTemplateBaseInfo templateInfo in BinaryContentTemplates) {
                if (templateInfo.Code.Code == templateCode.Code) {
                    return templateInfo;
                }
            }
            throw new ArgumentException("Unknown binary content template.");
        }

        /// <summary>
        /// Certificates are found through VersionOptions.SignatureOptions, not a list on this
        /// class. If either is null, the search is skipped and ArgumentException is thrown, just as
        /// when no certificate matches.
        /// </summary>
        public MDCObjectTypeSigningCertificateBaseInfo GetSigningCertificateInfo(MCode signingCertificateCode) {
            if (VersionOptions != null && VersionOptions.SignatureOptions != null) {
                foreach (MDCObjectTypeSigningCertificateBaseInfo signingCertificateInfo in VersionOptions.SignatureOptions.SigningCertificates) {
                    if (signingCertificateInfo.Code.Code == signingCertificateCode.Code) {
                        return signingCertificateInfo;
                    }
                }
            }
            throw new ArgumentException("Unknown signing certificate.");
        }

        private void InitializeSpecificFields() {
        }
    }
}
