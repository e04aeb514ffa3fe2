using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace IPSxCore.Zones
{
    /// <summary>Which of the values a text finder zone finds is kept.</summary>
    public enum ExtractorType
    {
        Regex,
        Longuest,
        Largest,
        Shortest,
        Smallest,
    }

    /// <summary>The list a text finder pattern belongs to.</summary>
    public enum TextFinderRegexType
    {
        Data,
        Keyword,
        EndingKeyword,
    }

    /// <summary>One pattern of a text finder zone.</summary>
    public class TextFinderRegexProperty : INotifyPropertyChanged
    {
        private string regex;

        public TextFinderRegexProperty(TextFinderRegexType type, string regex)
        {
            Type = type;
            this.regex = regex;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TextFinderRegexType Type { get; }

        public string Regex
        {
            get => regex;
            set
            {
                regex = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Regex"));
            }
        }
    }

    /// <summary>
    /// How a text finder zone finds its value: the keywords that start (and end) it, the patterns
    /// of the data, where the data lies from the keyword, and which value is kept.
    /// </summary>
    public class TextFinderSettings
    {
        public ObservableCollection<TextFinderRegexProperty> DataRegexs { get; private set; } = new ObservableCollection<TextFinderRegexProperty>();

        public ObservableCollection<TextFinderRegexProperty> KeywordRegexs { get; private set; } = new ObservableCollection<TextFinderRegexProperty>();

        public ObservableCollection<TextFinderRegexProperty> EndingKeywordRegexs { get; private set; } = new ObservableCollection<TextFinderRegexProperty>();

        public ObservableCollection<TextFinderPosition> Positions { get; private set; } = new ObservableCollection<TextFinderPosition>();

        /// <summary>Whether any keyword pattern is written.</summary>
        public bool IsKeywordRegexs => KeywordRegexs.Any(r => !string.IsNullOrEmpty(r.Regex));

        public string Delimiter { get; set; } = " ";

        public ExtractorType ExtractorType { get; set; }

        public bool IsDataWholeWord { get; set; }

        public bool IsKeywordWholeWord { get; set; }

        /// <summary>Whether every value found is kept rather than the first.</summary>
        public bool IsMulti { get; set; }

        public void AddDataRegex(string regex) => DataRegexs.Add(new TextFinderRegexProperty(TextFinderRegexType.Data, regex));

        public void AddKeywordRegex(string regex) => KeywordRegexs.Add(new TextFinderRegexProperty(TextFinderRegexType.Keyword, regex));

        public void AddEndingKeywordRegex(string regex) => EndingKeywordRegexs.Add(new TextFinderRegexProperty(TextFinderRegexType.EndingKeyword, regex));

        public void RemoveDataRegex(TextFinderRegexProperty regex) => DataRegexs.Remove(regex);

        public void RemoveKeywrodRegex(TextFinderRegexProperty regex) => KeywordRegexs.Remove(regex);

        public void RemoveEndingKeywordRegex(TextFinderRegexProperty regex) => EndingKeywordRegexs.Remove(regex);

        /// <summary>Adds a position once (a second add of the same one is ignored).</summary>
        public void AddPosition(TextFinderPosition position)
        {
            if (!Positions.Contains(position)) Positions.Add(position);
        }

        public void RemovePosition(TextFinderPosition position) => Positions.Remove(position);

        public TextFinderSettings Clone()
        {
            var clone = (TextFinderSettings)MemberwiseClone();
            clone.DataRegexs = new ObservableCollection<TextFinderRegexProperty>(DataRegexs.Select(r => new TextFinderRegexProperty(r.Type, r.Regex)));
            clone.KeywordRegexs = new ObservableCollection<TextFinderRegexProperty>(KeywordRegexs.Select(r => new TextFinderRegexProperty(r.Type, r.Regex)));
            clone.EndingKeywordRegexs = new ObservableCollection<TextFinderRegexProperty>(EndingKeywordRegexs.Select(r => new TextFinderRegexProperty(r.Type, r.Regex)));
            clone.Positions = new ObservableCollection<TextFinderPosition>(Positions);
            return clone;
        }
    }
}
