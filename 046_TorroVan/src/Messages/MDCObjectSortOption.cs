using System;

using System.Xml.Serialization;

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
    public class MDCObjectSortOption : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        ///    <para>La valeur possible est soit un code de métadonnée (cf. MetadataTypeCode) soit un
        /// champ propre à MDCObject (cf. MDCObjectGenericField), soit V pour valeur Select ou N pour valeur Numérique. Ces valeurs
        /// ne sont pas prises en compte en mode ACTIVERECORD où les valeurs possibles sont les codes
        /// des champs d&apos;extension de type DocumentAttributKey.</para>
        /// </summary>
        [JsonProperty( PropertyName="field" )]
        public MCode Field= null;

        /// <summary>
        /// <para>mode sql (A Ascendant, D Descendant) DEFAULT: A</para>
        /// </summary>
        [JsonProperty( PropertyName="mode")]
        public string Mode = MODE_ASCENDING;

        /// <summary>
        /// <para>Champ utilisé pour un regroupement sur la valeur du sort. Cette fonctionnalité n&apos;est pas implémentée sur tous les gestionnaires de trafic.</para>
        /// </summary>
        [JsonProperty( PropertyName="groupBy")]
        public bool GroupBy;


        #region enums
        /// <summary>
        /// Static readonly values, not const, so other assemblies read the value at run time.
        /// </summary>
        public static readonly string MODE_ASCENDING = "A";
        public static readonly string MODE_DESCENDING = "D";
        #endregion

        #region collections of enums values
        /// <summary>
        /// The array is readonly but its elements can still be reassigned by any caller. Mode
        /// itself is a free string, and nothing in this class checks it against this list.
        /// </summary>
        public static readonly string[] ALL_MODE=new string[] {MODE_ASCENDING, MODE_DESCENDING};
        #endregion

       /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSortOption()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectSortOption(MDCObjectSortOption toCopy)
        {
            // A null Field stays null. Otherwise the copy keeps the runtime type of the field
            // code.
            this.Field = toCopy.Field == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.Field.GetType(), toCopy.Field));
            this.Mode = toCopy.Mode;
            this.GroupBy = toCopy.GroupBy;
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Methode d'initialisation des champs spécifiques
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Resets to ascending, which matches the field initialiser. The field initialiser
            // reads MODE_ASCENDING, a static field set before any instance exists.
            this.Mode = MODE_ASCENDING;
            this.GroupBy = false;
        }
    }
}
