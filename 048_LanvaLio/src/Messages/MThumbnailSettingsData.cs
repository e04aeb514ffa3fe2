/*
 * Holds a thumbnail configuration: labels, descriptions, an optional width and height, and an
 * image selection mode. A new object, and one reset by Initialize, has Mode set to FirstPage,
 * while Width and Height stay null. The copy constructor skips that default and takes every value
 * from the source, so a source Mode of null is copied as null.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Thumbnail configuration data
    /// </summary>
    [Serializable]
    public class MThumbnailSettingsData : IMessage
    {
        /// <summary>
        /// Labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// Width requested
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int? Width { get; set; }

        /// <summary>
        /// Height requested
        /// </summary>
        [JsonProperty(PropertyName = "height")]
        public int? Height { get; set; }

        /// <summary>
        /// Selection mode for extracting images from the document
        /// </summary>
        [JsonProperty(PropertyName = "mode")]
        public EThumbnailRange? Mode { get; set; }


        public MThumbnailSettingsData()
        {
            InitializeSpecificFields();
        }

        public MThumbnailSettingsData(MThumbnailSettingsData toCopy)
        {
            // The copy gets new lists that share the source's elements. A null source list throws
            // ArgumentNullException.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);

            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);

            Width = toCopy.Width;

            Height = toCopy.Height;

            Mode = toCopy.Mode;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Only Mode is reset here, so Initialize leaves labels, descriptions, width and height as
        /// they were.
        /// </summary>
        private void InitializeSpecificFields()
        {
            Mode = EThumbnailRange.FirstPage;
        }
    }
}
