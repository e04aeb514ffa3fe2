/*
 * Holds one version of a stored content item: its own and parent sequence identifiers, a version
 * number and rank, creation date and creator, version type, an optional language and two optional
 * flags, a list of renditions and binary information. Newtonsoft.Json binds each property to the
 * camel-case name in its attribute. The copy constructor rebuilds nested objects through their
 * runtime types and copies the renditions list, and Initialize reruns the per-class setup, which
 * is empty here.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTAContentVersion : IMessage
    {
        public MLTAContentVersion()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Reference-typed parts are recreated with Activator.CreateInstance(runtimeType, source),
        /// which calls a constructor of the source's own runtime type that takes the source, so a
        /// subclass stays a subclass; a null part stays null.
        /// </summary>
        public MLTAContentVersion(MLTAContentVersion toCopy)
        {
            this.Seq = toCopy.Seq != null ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq) : null;
            this.Parent = toCopy.Parent != null ? (MLTASEQ)Activator.CreateInstance(toCopy.Parent.GetType(), toCopy.Parent) : null;
            this.VersionNumber = toCopy.VersionNumber;
            this.Rank = toCopy.Rank;
            this.CreationDate = toCopy.CreationDate;
            this.Creator = toCopy.Creator != null ? (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator) : null;
            this.VersionType = toCopy.VersionType;
            this.Language = toCopy.Language;
            this.Vo = toCopy.Vo;
            this.WorkInProgress = toCopy.WorkInProgress;
            // The new list holds the same MLTARendition references as toCopy's, so editing a
            // rendition shows in both; a null source list makes the List constructor throw
            // ArgumentNullException.
            this.Renditions = new System.Collections.Generic.List<MLTARendition>(toCopy.Renditions);
            this.BinaryInfo = toCopy.BinaryInfo != null ? (MLTABinaryContent)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo) : null;
        }

        [JsonProperty(PropertyName = "seq")]
        public MLTASEQ Seq { get; set; }

        [JsonProperty(PropertyName = "parent")]
        public MLTASEQ Parent { get; set; }

        [JsonProperty(PropertyName = "versionNumber")]
        public string VersionNumber { get; set; }

        [JsonProperty(PropertyName = "rank")]
        public int Rank { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public System.DateTime CreationDate { get; set; }

        [JsonProperty(PropertyName = "creator")]
        public MCode Creator { get; set; }

        [JsonProperty(PropertyName = "versionType")]
        public EDCObjectVersionType VersionType { get; set; }

        [JsonProperty(PropertyName = "language")]
        public ELanguage? Language { get; set; }

        [JsonProperty(PropertyName = "vo")]
        public bool? Vo { get; set; }

        [JsonProperty(PropertyName = "workInProgress")]
        public bool? WorkInProgress { get; set; }

        [JsonProperty(PropertyName = "renditions")]
        public System.Collections.Generic.IList<MLTARendition> Renditions { get; set; } = new System.Collections.Generic.List<MLTARendition>();

        [JsonProperty(PropertyName = "binaryInfo")]
        public MLTABinaryContent BinaryInfo { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
