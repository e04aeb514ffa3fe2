/*
 * Holds the rendition and thumbnail settings codes plus an optional priority. All three stay null
 * after construction, because InitializeSpecificFields assigns nothing.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public class MRenditionOptions : IMessage
    {


        [JsonProperty("renditionSettings")]
        public MCode RenditionSettings;

        [JsonProperty("thumbnailSettings")]
        public MCode ThumbnailSettings;

        [JsonProperty("priority")]
        public int? Priority;


        public MRenditionOptions()
        {
            InitializeSpecificFields();
        }


        public MRenditionOptions(MRenditionOptions toCopy)
        {
            // Each code is rebuilt through Activator.CreateInstance on its runtime type, so a
            // subclass of MCode keeps its type in the copy. That type needs a constructor that
            // takes the source instance, and a null code stays null.
            RenditionSettings = toCopy.RenditionSettings == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.RenditionSettings.GetType(), toCopy.RenditionSettings);
            
            ThumbnailSettings = toCopy.ThumbnailSettings == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), toCopy.ThumbnailSettings);
            
            Priority = toCopy.Priority;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
