using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Single SQL statement, running on a database with several possible dialects </summary>
    [Serializable]
    public class MSQLStatement : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSQLStatement()
        {
            // Dialect starts at the enum's zero value.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSQLStatement(MSQLStatement toCopy)
        {
            // Both values are copied as is. The command text is not checked against the dialect.
            Dialect = toCopy.Dialect;
            Command = toCopy.Command;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Dialect </summary>
        [JsonProperty(PropertyName = "dialect")]
        public EDatabaseDialect Dialect { get; set; }

        /// <summary> Command </summary>
        [JsonProperty(PropertyName = "command")]
        public String Command { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {
            // Nothing here resets existing values.
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
