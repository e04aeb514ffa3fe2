/*
 * Holds two lists of MCode values and four optional preferred MCode values, each under its own
 * JSON key, with no base class. Both lists start empty, so a fresh result can be filled without
 * null checks. The copy constructor makes new lists holding the same items and rebuilds each
 * preferred code through its runtime type's constructor, keeping nulls as null. Initialize sets
 * nothing.
 */
namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    [Serializable]
    public class MViewerScriptResult : IMessage
    {
        public MViewerScriptResult()
        {
            InitializeSpecificFields();
        }

        public MViewerScriptResult(MViewerScriptResult toCopy)
        {
            // A null Ids or Eids on the source throws ArgumentNullException here, for example
            // after the JSON gave that key an explicit null.
            Ids = new List<Messages.MCode>(toCopy.Ids);
            Eids = new List<Messages.MCode>(toCopy.Eids);
            // Each preferred id is rebuilt on its own, so a result with only PreferredDocId set is
            // copied with the other three still null.
            PreferredDocId = toCopy.PreferredDocId != null ? (Messages.MCode)Activator.CreateInstance(toCopy.PreferredDocId.GetType(), toCopy.PreferredDocId) : null;
            PreferredPageId = toCopy.PreferredPageId != null ? (Messages.MCode)Activator.CreateInstance(toCopy.PreferredPageId.GetType(), toCopy.PreferredPageId) : null;
            PreferredVersionId = toCopy.PreferredVersionId != null ? (Messages.MCode)Activator.CreateInstance(toCopy.PreferredVersionId.GetType(), toCopy.PreferredVersionId) : null;
            PreferredRenditionId = toCopy.PreferredRenditionId != null ? (Messages.MCode)Activator.CreateInstance(toCopy.PreferredRenditionId.GetType(), toCopy.PreferredRenditionId) : null;
        }

        [JsonProperty(PropertyName = "ids")]
        public IList<Messages.MCode> Ids { get; set; } = new List<Messages.MCode>();

        [JsonProperty(PropertyName = "eids")]
        public IList<Messages.MCode> Eids { get; set; } = new List<Messages.MCode>();

        [JsonProperty(PropertyName = "preferredDocId")]
        public Messages.MCode PreferredDocId { get; set; }

        [JsonProperty(PropertyName = "preferredPageId")]
        public Messages.MCode PreferredPageId { get; set; }

        [JsonProperty(PropertyName = "preferredVersionId")]
        public Messages.MCode PreferredVersionId { get; set; }

        [JsonProperty(PropertyName = "preferredRenditionId")]
        public Messages.MCode PreferredRenditionId { get; set; }

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
