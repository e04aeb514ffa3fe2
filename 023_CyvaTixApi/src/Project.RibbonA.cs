namespace CyvaTixApi
{
    using System;
    using System.Linq;

    public partial class Project
    {
        /// <summary>Finds a document definition by name (top level, case-insensitive); null when none.</summary>
        public DocumentDefinition FindDocumentDefinition(string name)
        {
            return Documents.FirstOrDefault(document => document.DisplayName != null && document.DisplayName.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
