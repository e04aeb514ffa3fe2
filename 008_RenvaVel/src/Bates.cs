using System.Collections.Generic;

namespace RenvaVel
{
    /// <summary>A Bates stamp shown over the page: the stack step it comes from and the number it stamps.</summary>
    public class Bates
    {
        public Bates(IPSxCore.Settings step, string text)
        {
            Step = step;
            Text = text;
        }

        public IPSxCore.Settings Step { get; }

        public string Text { get; }
    }

    public partial class ImageViewer
    {
        /// <summary>The Bates stamps over the shown page (null: none).</summary>
        public List<Bates> Bates { get; set; }
    }
}
