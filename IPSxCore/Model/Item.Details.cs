using System;

namespace IPSxCore
{
    /// <summary>What the designer's detail panes and tooltips show of an item.</summary>
    public abstract partial class Item
    {
        private string status;
        private string activityStatusLine;

        /// <summary>When the item was made (a batch's creation date and time).</summary>
        public DateTime Creation { get; set; } = DateTime.Now;

        /// <summary>The file of the item (an image's); none for the others.</summary>
        public virtual string PathOnDisk { get; set; }

        /// <summary>The item's state in words (exported, in error...), empty when there is none to tell.</summary>
        public string Status
        {
            get => status;
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>The activity the managed batch is at and its state ("Indexing - Running").</summary>
        public string ActivityStatusLine
        {
            get => activityStatusLine;
            set
            {
                activityStatusLine = value;
                OnPropertyChanged("ActivityStatusLine");
            }
        }

        /// <summary>The heading shown for the item: its name.</summary>
        public virtual string Description => Name;

        /// <summary>The second line shown for the item: its type's name (a batch's, document's or page's).</summary>
        public string DetailChildren => (this as ItemWithFields)?.Kind;

        /// <summary>How sure the recognition was of the item (0 to 100).</summary>
        public int Confidence { get; set; } = 100;

        /// <summary>The image shown for the item (its node's best).</summary>
        public virtual Image GetBestImage() => Node?.GetBestImage();
    }
}
