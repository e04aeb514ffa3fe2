/*
 * Carries two lists, one of localized labels and one of localized descriptions. Both lists start
 * empty. The copy constructor gives the copy new lists that hold the same label and description
 * objects. The initialisers set nothing.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MLabelsAndDescriptions : IMessage
    {
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        public MLabelsAndDescriptions()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLabelsAndDescriptions(MLabelsAndDescriptions toCopy)
        {
            // Adding or removing items on the copy leaves the source lists unchanged. Editing a
            // shared element changes it in both. A null list on the source makes the List
            // constructor throw.
            Labels = new List<MLocalizedLabel>(toCopy.Labels); // not deep copied
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions); // not deep copied
        }
        #endregion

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
