/*
 * Adds a script string to MWFTaskUser. The copy constructor lets the base copy its fields and then
 * copies Script. Initialize resets only the base fields, because nothing here sets a default.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFScriptTaskUser : MWFTaskUser
    {
        [JsonProperty(PropertyName = "script")]
        public string Script;

        public MWFScriptTaskUser()
        {
            InitializeSpecificFields();
        }

        public MWFScriptTaskUser(MWFScriptTaskUser toCopy) : base(toCopy)
        {
            Script = toCopy.Script;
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
