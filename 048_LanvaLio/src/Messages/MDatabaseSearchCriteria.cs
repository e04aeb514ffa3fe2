namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseSearchCriteria message.
    /// </summary>
    [Serializable]
    public class MDatabaseSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseSearchCriteria"/> class.
        /// </summary>
        public MDatabaseSearchCriteria()
        {
            // The base constructor runs before this line, then the class's own defaults are
            // applied. There are none yet.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseSearchCriteria"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseSearchCriteria(MDatabaseSearchCriteria toCopy)
            : base(toCopy)
        {
            // base(toCopy) copies the inherited criteria first. Only the three text filters are
            // copied here.
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }

        /// <summary>
        /// Gets or sets the CodeContaining
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }

        /// <summary>
        /// Gets or sets the LabelContaining
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }

        /// <summary>
        /// Gets or sets the DescriptionContaining
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseSearchCriteria"/>.
        /// </summary>
        public override void Initialize()
        {
            // Base defaults are reset first, so any class-specific default added later wins over a
            // base value.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        /// <summary>
        /// Column names for sorting, kept as uppercase string constants. Callers compare these
        /// exact strings, so renaming a value changes what is matched.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";
            public const string Label = "LABEL";
            public const string Description = "DESCRIPTION";
        }
    }
}
