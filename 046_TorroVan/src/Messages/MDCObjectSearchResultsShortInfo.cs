using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using Newtonsoft.Json;

using TorroVan.Types;

namespace TorroVan.Messages
{
    /// <summary>
    /// Auto Generated object
    /// 
    /// Warning, any change made in this file will be lost when the source file is regenerated.
    /// </summary>
    [Serializable]
    public class MDCObjectSearchResultsShortInfo : MSearchResultsBase
    {
        /// <summary>
        /// <para>Recherches avec résultats partiels</para>
        /// </summary>
        [JsonProperty( PropertyName="results")]
        public IList<MDCObjectShortInfo> Results = new List<MDCObjectShortInfo>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchResultsShortInfo() : base()
        {
            // Runs after the base constructor, so base defaults are already set when this class's
            // own fields are reset; this class has no fields of its own to reset.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectSearchResultsShortInfo(MDCObjectSearchResultsShortInfo toCopy) : base(toCopy)
        {
            // The list is new, but it holds the same MDCObjectShortInfo instances as the source,
            // so editing an item in the copy also changes it in the original. A null Results on
            // the source throws here.
            this.Results = new List<MDCObjectShortInfo>(toCopy.Results);
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public override void Initialize()
        {
            // The base resets first, then this class, so a derived reset can never be undone by
            // the base. Results is not cleared by this call.
            base.Initialize();
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Methode d'initialisation des champs spécifiques
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
