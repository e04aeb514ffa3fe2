// Stand-in for Aspose.Slides (a paid presentation library that can't be had): a presentation opened
// from its file. The stand-in renders no slides, so saving (to PDF) is refused.
using System;
using System.IO;

namespace Aspose.Slides
{
    public class Presentation
    {
        private readonly string file;

        public Presentation(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("Cannot find the presentation.", file);
            this.file = file;
        }

        public void Save(string path, Export.SaveFormat format)
        {
            throw new NotSupportedException("The presentation stand-in renders no slides: " + file);
        }
    }
}

namespace Aspose.Slides.Export
{
    public enum SaveFormat
    {
        Pdf,
    }
}
