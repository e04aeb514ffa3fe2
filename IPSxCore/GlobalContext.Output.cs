using System;
using System.Collections.Generic;
using System.Linq;
using IPSxCore.Expression;

namespace IPSxCore
{
    /// <summary>What a run's outputs read and record: the current item, the variables and the files written.</summary>
    public partial class GlobalContext
    {
        public Page Page { get; set; }

        public Image Image { get; set; }

        /// <summary>The documents the outputs wrote in this export.</summary>
        public List<string> OutputDocuments { get; } = new List<string>();

        /// <summary>The image files the outputs wrote in this export.</summary>
        public List<string> OutputImages { get; } = new List<string>();

        /// <summary>The output type whose steps run now (an export runs every output type's steps in one flow); null outside them.</summary>
        public object OutputType { get; set; }

        // The output type that wrote each file (the images an input hands on have none).
        private readonly Dictionary<string, object> writers = new Dictionary<string, object>();

        public void AddOutputDocument(string path)
        {
            OutputDocuments.Add(path);
            if (OutputType != null)
                writers[path] = OutputType;
        }

        public void AddOutputImage(string path)
        {
            OutputImages.Add(path);
            if (OutputType != null)
                writers[path] = OutputType;
        }

        // The images handed on that an output type's operations copied to draw on, with that output type.
        private readonly HashSet<(string, object)> copied = new HashSet<(string, object)>();

        /// <summary>Puts the copy of an image handed on, which the operations of the output type whose steps run now draw on, in the image's place among that output type's files.</summary>
        public void AddOutputCopy(string path, string copy)
        {
            copied.Add((path, OutputType));
            AddOutputImage(copy);
        }

        /// <summary>Whether the file is for the output type whose steps run now: it wrote the file, or no output type did and its operations did not copy it.</summary>
        public bool IsForOutputType(string path) => path == null || (writers.TryGetValue(path, out var writer) ? writer == OutputType : !copied.Contains((path, OutputType)));

        /// <summary>Forgets the files written, for a new export.</summary>
        public void ResetExport()
        {
            OutputDocuments.Clear();
            OutputImages.Clear();
            writers.Clear();
            copied.Clear();
        }
    }

    /// <summary>Where the stream stands: the flow that runs the plug-ins sets these for each image.</summary>
    public partial class StreamContext
    {
        public bool LastImage { get; set; }

        /// <summary>Whether the stream's page is the first of its document and its image the first handed on for it.</summary>
        public bool IsNewDocument() => Node != null && Node.Index == 0 && Node.RealParent?.Type == ItemType.Document && ImageIndex <= GlobalContext.FirstIndex;

        public bool IsLastImage() => LastImage;

        /// <summary>
        /// The files of this step a destination of the output type whose steps run now takes: the
        /// images its format wrote, or in image mode the page's image it hands on (as its operations drew it),
        /// none where the output type's condition skips it.
        /// </summary>
        public IEnumerable<string> StepFiles(bool imageMode) => !imageMode ? Global.OutputImages.Where(i => Global.IsForOutputType(i) && i != Global.Image?.PathOnDisk)
            : Skipped ? Enumerable.Empty<string>() : new[] { Global.Image?.PathOnDisk };

        /// <summary>
        /// Hands the stream's images to the output when the condition (a boolean expression on the
        /// run's variables; none: always) holds. False when it does not or the output fails.
        /// </summary>
        public bool AddImage(Func<Image, bool> add, string condition = null)
        {
            if (!string.IsNullOrWhiteSpace(condition) && !Convert.ToBoolean(new BooleanExpression(condition).Evaluate(Global.Variables)))
                return false;
            return AddImage(add);
        }
    }
}
