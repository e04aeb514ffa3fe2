using System.Linq;
using IPSxCore;

namespace DraneTia
{
    internal partial class InputStorage
    {
        /// <summary>The tag colours with a meaning of their own.</summary>
        private static class Colors
        {
            /// <summary>A page tagged with this colour is left out as deleted.</summary>
            public static NodeColor DeletedColor => NodeColor.Gray;
        }

        private partial class Context
        {
            /// <summary>
            /// Lists the documents (and separators) of the stored folder in their order, going down
            /// into its folders; a document given itself is the one document, and so is a folder
            /// holding pages only (a batch captured without documents), read by its own images.
            /// </summary>
            private void AddDocuments(Folder folder)
            {
                if (folder.Type == ItemType.Document || folder.Node.HasChildren() && folder.Node.Children.All(c => c.Type == ItemType.Page))
                {
                    documents.Add(folder);
                    return;
                }
                foreach (Node child in folder.Node.Children)
                {
                    if (!(child.Item is Folder item))
                        continue;
                    if (child.Type == ItemType.Document || child.Type == ItemType.Separator)
                        documents.Add(item);
                    else
                        AddDocuments(item);
                }
            }
        }
    }
}
