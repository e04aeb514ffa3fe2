/*
 * String constants for node type values; some values differ from their constant names, such as
 * EnterpriseWS and CompoundDoc, so match on the values.
 */
namespace DrareNo.ContentServer
{
    public class CsType
    {
        public const string EnterpriseWorkspace = "EnterpriseWS";
        public const string PersonalWorkspace = "PersonalWS";
        public const string Document = "Document";
        public const string Folder = "Folder";
        public const string CompoundDocument = "CompoundDoc";
        public const string Project = "Project";
        public const string Dossier = "Dossier";
    }
}
