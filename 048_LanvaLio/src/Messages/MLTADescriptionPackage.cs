/*
 * Holds a package made of a root sequence identifier, a database name, a version string and lists
 * of languages and user groups, each bound to its camel-case JSON name. The copy constructor
 * recreates the root through its runtime type and builds new lists, and Initialize reruns the
 * empty per-class setup.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTADescriptionPackage : IMessage
    {
        public MLTADescriptionPackage()
        {
            this.InitializeSpecificFields();
        }

        public MLTADescriptionPackage(MLTADescriptionPackage toCopy)
        {
            this.Root = toCopy.Root != null ? (MLTASEQ)Activator.CreateInstance(toCopy.Root.GetType(), toCopy.Root) : null;
            this.Database = toCopy.Database;
            this.Version = toCopy.Version;
            // Languages are enum values, so this list copy is fully independent; the UserGroups
            // list that follows shares its MLTAUserGroup objects with toCopy.
            this.Languages = new System.Collections.Generic.List<ELanguage>(toCopy.Languages);
            this.UserGroups = new System.Collections.Generic.List<MLTAUserGroup>(toCopy.UserGroups);
        }

        [JsonProperty(PropertyName = "root")]
        public MLTASEQ Root { get; set; }

        [JsonProperty(PropertyName = "database")]
        public string Database { get; set; }

        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "languages")]
        public System.Collections.Generic.IList<ELanguage> Languages { get; set; } = new System.Collections.Generic.List<ELanguage>();

        [JsonProperty(PropertyName = "userGroups")]
        public System.Collections.Generic.IList<MLTAUserGroup> UserGroups { get; set; } = new System.Collections.Generic.List<MLTAUserGroup>();

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
