/*
 * Acts as the abstract base for per-engine full-text settings: it holds the engine and the codes
 * of the fields to display, and tags each serialized object with its concrete class name.
 */
using LanvaLio.Enums;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// The converter attribute names "sdstype", the same JSON name that SdsType below writes.
    /// </summary>
    [Serializable]
    [Newtonsoft.Json.JsonConverter(typeof(Serialization.JsonAttributes.JsonSubtypes), "sdstype")]
    public abstract class MFullTextConfiguration : IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "displayFields")]
        public IList<MCode> DisplayFields { get; set; } = new List<MCode>();

        public MFullTextConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextConfiguration(MFullTextConfiguration toCopy)
        {
            Engine = toCopy.Engine;
            // A new list for the display-field codes, but the MCode objects in it are shared with
            // the source.
            DisplayFields = new List<MCode>(toCopy.DisplayFields);
        }

        /// <summary>
        /// Read-only and taken from GetType().Name at each read, so renaming a subclass changes its
        /// JSON tag; Json.NET has no setter to fill on reading.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sdstype")]
        public string SdsType { get { return GetType().Name; } }

        [Newtonsoft.Json.JsonProperty(PropertyName = "engine")]
        public EFullTextEngine Engine { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
