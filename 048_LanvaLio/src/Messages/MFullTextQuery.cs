/*
 * Describes a full-text search as six string lists: words and quoted expressions that are
 * required, excluded or optional. Each list starts empty through its initializer, so a new query
 * can be filled with Add without null checks. Initialize and the constructor call an
 * InitializeSpecificFields that does nothing, so neither one ever clears the lists.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MFullTextQuery : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "requiredWords")]
        public IList<string> RequiredWords { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "excludedWords")]
        public IList<string> ExcludedWords { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "optionalWords")]
        public IList<string> OptionalWords { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "requiredExpressions")]
        public IList<string> RequiredExpressions { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "excludedExpressions")]
        public IList<string> ExcludedExpressions { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "optionalExpressions")]
        public IList<string> OptionalExpressions { get; set; } = new List<string>();
        #endregion


        #region Constructors

        public MFullTextQuery()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextQuery(MFullTextQuery toCopy)
        {
            // Each list is rebuilt with new List, so adding to or removing from the copy leaves
            // the source unchanged. The strings are the same immutable instances. If a source list
            // is null, the List constructor throws ArgumentNullException.
            this.RequiredWords = new List<string>(toCopy.RequiredWords);
            this.ExcludedWords = new List<string>(toCopy.ExcludedWords);
            this.OptionalWords = new List<string>(toCopy.OptionalWords);
            this.RequiredExpressions = new List<string>(toCopy.RequiredExpressions);
            this.ExcludedExpressions = new List<string>(toCopy.ExcludedExpressions);
            this.OptionalExpressions = new List<string>(toCopy.OptionalExpressions);
        }
        #endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
