/*
 * Holds a search built from four free-text fields: words that are all required, one exact
 * expression, words of which any one suffices, and words to exclude. Unlike MFullTextQuery, each
 * field is a single string rather than a list, and nothing here splits it into words. All four
 * fields start null.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MFullTextQueryElements : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "containingAllWords")]
        public string ContainingAllWords { get; set; }

        [JsonProperty(PropertyName = "containingExactExpression")]
        public string ContainingExactExpression { get; set; }

        [JsonProperty(PropertyName = "containingAtLeastOneWord")]
        public string ContainingAtLeastOneWord { get; set; }

        [JsonProperty(PropertyName = "notContainingAnyWord")]
        public string NotContainingAnyWord { get; set; }
        #endregion


        #region Constructors

        public MFullTextQueryElements()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextQueryElements(MFullTextQueryElements toCopy)
        {
            // A field-by-field copy is complete here because every member is an immutable string.
            // Null values are copied as null.
            this.ContainingAllWords = toCopy.ContainingAllWords;
            this.ContainingExactExpression = toCopy.ContainingExactExpression;
            this.ContainingAtLeastOneWord = toCopy.ContainingAtLeastOneWord;
            this.NotContainingAnyWord = toCopy.NotContainingAnyWord;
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
