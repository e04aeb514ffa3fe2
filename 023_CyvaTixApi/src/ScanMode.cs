/*
 * Wraps a ScanOperation value in an object with localized display text, offering a fresh Append
 * mode and a shared list of two insert modes; Mode can only be set inside the class.
 */
using IPSxCore;
using System.ComponentModel;
using System.Collections.Generic;


namespace CyvaTixApi
{
    public class ScanMode : INotifyPropertyChanged
    {
        public ScanOperation Mode { get; private set; }

        /// <summary>
        /// Lookup keys, picked by the integer value of Mode in ToString.
        /// </summary>
        static string[] names = new string[]
        {
            "AppendSimple","InsertBefore","InsertAfter","Replace"
        };

        public static ScanMode Append
        {
            get
            {
                // Each read builds a new instance.
                return new ScanMode { Mode = ScanOperation.AppendSimple };
            }
        }

        /// <summary>
        /// Built once and shared by every caller of All.
        /// </summary>
        static ScanMode[] listOfAllScanModes = new ScanMode[]
        {
            new ScanMode { Mode = ScanOperation.InsertAfter},
            new ScanMode { Mode = ScanOperation.InsertBefore}
        };

        public static IEnumerable<ScanMode> All
        {
            get { return listOfAllScanModes; }
        }

        public override string ToString()
        {
            // Casts Mode to int to choose a key, then passes that key to Babl.GetString.
            return WPFLocalizeExtension.Engine.Babl.GetString(names[(int)Mode]);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first keeps an unsubscribe after the null check from breaking
            // the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
