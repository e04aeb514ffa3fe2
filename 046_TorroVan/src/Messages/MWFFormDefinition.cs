/*
 * Definition of a workflow form: a code, the text of an adapt-form script and a list of group
 * definitions on top of MFormInfo, with JSON attributes written using their full namespace.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    [Serializable()]
    public class MWFFormDefinition : MFormInfo
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public MCode Code;

        [Newtonsoft.Json.JsonProperty(PropertyName = "adaptFormScript")]
        public string AdaptFormScript;

        [Newtonsoft.Json.JsonProperty(PropertyName = "groups")]
        public IList<MWFFieldGroupDefinition> Groups = new List<MWFFieldGroupDefinition>();

        public MWFFormDefinition()
            : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The code is recreated through its runtime type's copy constructor; the script string is
        /// shared, which is harmless since strings are immutable; groups get a new list of the same
        /// definition objects.
        /// </summary>
        public MWFFormDefinition(MWFFormDefinition toCopy)
            : base(toCopy)
        {
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Groups = new List<MWFFieldGroupDefinition>(toCopy.Groups);
            AdaptFormScript = toCopy.AdaptFormScript;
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
