/*
 * Models one position in an ordered page sequence and builds its localized display title. The
 * constructor fixes the index and derives the front/rear side from it, then calls Update, which
 * callers can call again to rebuild the title for duplex or single-sided numbering and notify
 * bound listeners.
 */
using System;
using System.Text;

namespace DraneTia
{
    public class SequenceItem : System.ComponentModel.INotifyPropertyChanged
    {
        #region Propeties

        public int Index { get { return index; } }
        public string Title { get { return title; } }
        public bool IsFront { get { return isFront; } }

        #endregion

        public SequenceItem(bool duplex, int index)
        {
            this.index = index;
            // Even indices are fronts and odd ones rears; index 3 is a rear.
            isFront = (index % 2 == 0);
            Update(duplex);
        }

        #region Methods

        public void Update(bool duplex)
        {
            // With duplex, two indices share a page number: index 3 gives page (3/2)+1 = 2, Rear.
            // Without duplex, index 3 gives page 4.
            if (duplex)
                title = string.Format("{0} {1} - {2}",
                    WPFLocalizeExtension.Engine.Babl.GetString("Page"),
                    (index / 2) + 1,
                    isFront ? WPFLocalizeExtension.Engine.Babl.GetString("Front") : WPFLocalizeExtension.Engine.Babl.GetString("Rear"));
            else
                title = string.Format("{0} {1}",
                    WPFLocalizeExtension.Engine.Babl.GetString("Page"),
                    index + 1);

            // Raised after every rebuild so bindings to Title refresh.
            OnPropertyChanged("Title");
        }
        #endregion

        #region Members

        private int index = -1;
        private string title = string.Empty;
        private bool isFront = true;

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Applies NonSerialized to the event's backing field, so subscribers are left out of
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged(string propertyName)
        {
            // Copying to a local keeps the null check and the call on the same delegate even if a
            // handler unsubscribes in between.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

}
