/*
 * Holds an ordered list of SQL statements, each pairing a dialect with a command. The list starts
 * empty, and the copy constructor duplicates the list but not the statements in it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Collection of sql statements </summary>
    [Serializable]
    public class MSQLStatements : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSQLStatements()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSQLStatements(MSQLStatements toCopy)
        {
            // MSQLStatement objects are shared with the source, so changing a statement's command
            // on the copy also changes the original's.
            Statements = new List<MSQLStatement>(toCopy.Statements);
        }

        #endregion

        #region Public Properties

        /// <summary> Statements </summary>
        [JsonProperty(PropertyName = "statements")]
        public IList<MSQLStatement> Statements { get; set; } = new List<MSQLStatement>();

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {
            InitializeSpecificFields();

        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
