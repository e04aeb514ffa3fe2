/*
 * Carries a viewer script's result as a JSON message: two lists of codes and four optional
 * preferred codes for document, page, version and rendition. The copy constructor gives the copy
 * its own lists and rebuilds each non-null preferred code through the copy constructor of its
 * runtime type.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MViewerScriptResult : IMessage
    {
        public MViewerScriptResult()
        {
            InitializeSpecificFields();
        }

        public MViewerScriptResult (MViewerScriptResult toCopy)
        {
            // The new lists hold the same elements as the source's lists. A null source list
            // throws ArgumentNullException.
            Ids = new List<MCode>(toCopy.Ids);
            Eids = new List<MCode>(toCopy.Eids);
            // Each preferred code is null on a new instance, and it stays null in the copy when
            // the source's code is null.
            PreferredDocId = toCopy.PreferredDocId != null ? (MCode) (Activator.CreateInstance(toCopy.PreferredDocId.GetType(), new object[] {toCopy.PreferredDocId})) : null;
            PreferredPageId = toCopy.PreferredPageId != null ? (MCode) (Activator.CreateInstance(toCopy.PreferredPageId.GetType(), new object[] {toCopy.PreferredPageId})) : null;
            PreferredVersionId = toCopy.PreferredVersionId != null ? (MCode) (Activator.CreateInstance(toCopy.PreferredVersionId.GetType(), new object[] {toCopy.PreferredVersionId})) : null;
            PreferredRenditionId = toCopy.PreferredRenditionId != null ? (MCode) (Activator.CreateInstance(toCopy.PreferredRenditionId.GetType(), new object[] {toCopy.PreferredRenditionId})) : null;
        }

        [JsonProperty(PropertyName="preferredDocId")]
        public MCode PreferredDocId;

        [JsonProperty(PropertyName="preferredPageId")]
        public MCode PreferredPageId;

        [JsonProperty(PropertyName="preferredVersionId")]
        public MCode PreferredVersionId;

        [JsonProperty(PropertyName="preferredRenditionId")]
        public MCode PreferredRenditionId;

        [JsonProperty(PropertyName="ids")]
        public IList<MCode> Ids = new List<MCode>();

        [JsonProperty(PropertyName="eids")]
        public IList<MCode> Eids = new List<MCode>();

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
