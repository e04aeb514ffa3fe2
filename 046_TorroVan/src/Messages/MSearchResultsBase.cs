namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Base of search results; Size counts the items in the returned page only, not the overall
    /// total.
    /// </summary>
    [Serializable()]
    public class MSearchResultsBase : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// Nombre d'éléments dans la page résultat
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public int Size;

        /// <summary>
        /// Dans la cas d'un décompte limité, indique si la limite a été atteinte (dans ce cas elle indique qu'il y a au moins autant de résultats)
        /// </summary>
        [JsonProperty(PropertyName = "limitCrossed")]
        public bool LimitCrossed;

        public MSearchResultsBase()
        {
            this.InitializeSpecificFields();
        }

        public MSearchResultsBase(MSearchResultsBase toCopy)
        {
            this.Size = toCopy.Size;
            this.LimitCrossed = toCopy.LimitCrossed;
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
