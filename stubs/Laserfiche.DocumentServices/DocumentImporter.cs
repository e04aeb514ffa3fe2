// Stand-in for the repository SDK's DocumentServices: imports image files as the pages of a
// repository document (stored by the RepositoryAccess stand-in under files/<id>/).
using System.IO;
using Laserfiche.RepositoryAccess;

namespace Laserfiche.DocumentServices
{
    public class DocumentImporter
    {
        public DocumentInfo Document { get; set; }

        /// <summary>Adds the image file as the document's next page.</summary>
        public void ImportImages(string fileName)
        {
            if (Document == null)
                throw new System.InvalidOperationException("No document to import into");
            if (!File.Exists(fileName))
                throw new FileNotFoundException("The image file does not exist", fileName);
            Document.AddPage(fileName);
        }
    }
}
