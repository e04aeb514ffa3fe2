/*
 * Carries a binary content template's code, localized labels and descriptions, and original
 * template name, serialized to JSON under the camelCase keys in its attributes.
 * MDCObjectTypeBCTemplateCreateData builds on it: its copy constructor calls this one through
 * base(toCopy), and its Initialize calls this class's Initialize first.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages {
	[Serializable]
	public class MDCObjectTypeBCTemplateBaseInfo : IMessage {
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		public MDCObjectTypeBCTemplateBaseInfo() {
			InitializeSpecificFields();
		}

		public MDCObjectTypeBCTemplateBaseInfo(MDCObjectTypeBCTemplateBaseInfo toCopy) {
			// Activator calls the public constructor of Code's runtime type that accepts the
			// source, so a subclass instance is rebuilt as that subclass; without such a
			// constructor this throws MissingMethodException.
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			OriginalTemplateName = toCopy.OriginalTemplateName;
		}

		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		[JsonProperty(PropertyName = "originalTemplateName")]
		public string OriginalTemplateName { get; set; }


        public virtual void Initialize() {
          InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }
    }
}
