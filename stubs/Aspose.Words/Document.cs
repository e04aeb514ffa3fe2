// Stand-in for Aspose.Words (a paid word-processing library that can't be had): a document opened
// from its file. The stand-in lays out no pages, so saving (to PDF) is refused.
using System;
using System.IO;

namespace Aspose.Words
{
    public class Document
    {
        private readonly string file;

        public Document(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("Cannot find the document.", file);
            this.file = file;
        }

        public void Save(string path)
        {
            throw new NotSupportedException("The word-processing stand-in renders no pages: " + file);
        }
    }
}
