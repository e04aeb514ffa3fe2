/*
 * Pairs an index model with object type create data in one JSON message. The copy constructor
 * rebuilds each non-null part through its runtime type's one-argument constructor and leaves a
 * null part null. For a Context of exactly MDCObjectTypeCreateData, that constructor is the copy
 * constructor shown for that class.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages {
	[Serializable]
	public class MDCObjectTypeContextUpdateIndexModelData : IMessage {
		public MDCObjectTypeContextUpdateIndexModelData() {
			InitializeSpecificFields();
		}

		public MDCObjectTypeContextUpdateIndexModelData(MDCObjectTypeContextUpdateIndexModelData toCopy) {
			Model = toCopy.Model != null ? (MIndexModelInfo)Activator.CreateInstance(toCopy.Model.GetType(), toCopy.Model) : null;
			Context = toCopy.Context != null ? (MDCObjectTypeCreateData)Activator.CreateInstance(toCopy.Context.GetType(), toCopy.Context) : null;
		}

		[JsonProperty(PropertyName = "model")]
		public MIndexModelInfo Model { get; set; }
		[JsonProperty(PropertyName = "context")]
		public MDCObjectTypeCreateData Context { get; set; }

        public virtual void Initialize() {
          InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }
    }
}
