using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SQLStatements message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSQLStatements: IMessage
	{
		/// <summary>
		/// Starts empty. The copy constructor makes a new list but shares the MSQLStatement
		/// objects.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "statements")]
		public IList<MSQLStatement> Statements = new List<MSQLStatement>();

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSQLStatements(MSQLStatements toCopy)
		{
			// A new list with the same order and the same MSQLStatement instances; edits to a
			// statement show in both lists.
			Statements = new List<MSQLStatement>(toCopy.Statements);
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSQLStatements()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
