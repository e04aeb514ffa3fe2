namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Controls how the total number of results is counted; CountMode has no default and stays null
    /// until set.
    /// </summary>
    [Serializable()]
    public class MSearchCounting : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// N -> pas de décompte des résultats, L -> limite estimée, E-> exacte
        /// </summary>
        public static readonly string COUNTMODE_NONE = "N";

        public static readonly string COUNTMODE_LIMITED = "L";

        public static readonly string COUNTMODE_EXACT = "E";

        public static readonly string[] ALL_COUNTMODE = new string[] {
                COUNTMODE_NONE,
                COUNTMODE_LIMITED,
                COUNTMODE_EXACT};

        /// <summary>
        /// mode de calcul du résultat total
        /// </summary>
        [JsonProperty(PropertyName = "countMode")]
        public string CountMode;
        
        /// <summary>
        /// valeur maximum du décompte total
        /// </summary>
        [JsonProperty(PropertyName = "countLimit")]
        public int CountLimit;

        /// <summary>
        /// résultat total, calculé à partir du countLimit
        /// </summary>
        [JsonProperty(PropertyName = "countHint")]
        public int CountHint;

        public MSearchCounting()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// All three values are copied as they stand, including the result value CountHint.
        /// </summary>
        public MSearchCounting(MSearchCounting toCopy)
        {
            this.CountMode = toCopy.CountMode;
            this.CountLimit = toCopy.CountLimit;
            this.CountHint = toCopy.CountHint;
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // With limited counting, counting stops at 500 by default; CountHint starts at 0.
            this.CountLimit = 500;
            this.CountHint = 0;
        }
    }
}
