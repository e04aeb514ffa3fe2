/*
 * Asks for one page of search results by offset and page size, defaulting to the first 25 items.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MSearchPaging : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// index du premier élément retourné
        /// </summary>
        [JsonProperty(PropertyName = "offset")]
        public int Offset;
        
        /// <summary>
        /// nombre d'éléments retournés dans une page
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public int Size;

        public MSearchPaging()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copies both values without applying defaults, so a source with Offset 100 keeps 100.
        /// </summary>
        public MSearchPaging(MSearchPaging toCopy)
        {
            this.Offset = toCopy.Offset;
            this.Size = toCopy.Size;
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            this.Offset = 0;
            // With Offset 0 and Size 25 the first page holds items 0 to 24, and the next page
            // starts at Offset 25. Neither value is range-checked here.
            this.Size = 25;
        }
    }
}
