/*
 * Adds a code, an object class and lists of template and signing certificate create data to the
 * shared object type settings of MDCObjectTypeData. The copy constructor first lets the base copy
 * every shared field. It then rebuilds Code and ObjectClass through their runtime types and gives
 * the copy new lists that hold the source's items.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages {
	[Serializable]
	public class MDCObjectTypeCreateData : MDCObjectTypeData {
		[JsonProperty(PropertyName = "binaryContentTemplates")]
		public IList<MDCObjectTypeBCTemplateCreateData> BinaryContentTemplates { get; set; } = new List<MDCObjectTypeBCTemplateCreateData>();
		[JsonProperty(PropertyName = "signingCertificates")]
		public IList<MDCObjectTypeSigningCertificateCreateData> SigningCertificates { get; set; } = new List<MDCObjectTypeSigningCertificateCreateData>();

		public MDCObjectTypeCreateData() {
			InitializeSpecificFields();
		}

		public MDCObjectTypeCreateData(MDCObjectTypeCreateData toCopy)
			: base(toCopy) {
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			ObjectClass = toCopy.ObjectClass != null ? (MCode)Activator.CreateInstance(toCopy.ObjectClass.GetType(), toCopy.ObjectClass) : null;
			// Only the list is new. Each template in it is the source's own
			// MDCObjectTypeBCTemplateCreateData object, so changing a template's fields through
			// the copy also changes it in the source.
			BinaryContentTemplates = new List<MDCObjectTypeBCTemplateCreateData>(toCopy.BinaryContentTemplates);
			SigningCertificates = new List<MDCObjectTypeSigningCertificateCreateData>(toCopy.SigningCertificates);
		}

		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		[JsonProperty(PropertyName = "objectClass")]
		public MCode ObjectClass { get; set; }

        /// <summary>
        /// Runs the base reset of flags and edit modes first. This class adds nothing to reset, so
        /// Code, ObjectClass and both lists keep their values.
        /// </summary>
        public override void Initialize() {
			base.Initialize();
          InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }
    }
}
