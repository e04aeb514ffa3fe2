using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace IPSxCore.Zones
{
    /// <summary>What a text-finder pattern is for: the data, the keyword before it, the keyword ending it.</summary>
    public enum TextFinderRegexType
    {
        Data,
        Keyword,
        EndingKeyword,
    }

    /// <summary>How a text finder picks its value among the matches of its data patterns.</summary>
    public enum ExtractorType
    {
        Regex,
        Longuest,
        Largest,
        Shortest,
        Smallest,
    }

    /// <summary>How a zone's text is read: as plain text, or through its text finder.</summary>
    public enum CaptureType : byte
    {
        Ocr = IdrsZone.ZoneType.Text,
        TextFinder = IdrsZone.ZoneType.TextFinder,
    }

    /// <summary>One pattern of a text finder (a row of its editor).</summary>
    public class TextFinderRegexProperty : INotifyPropertyChanged
    {
        private string regex;

        public TextFinderRegexProperty(string regex, TextFinderRegexType type)
        {
            this.regex = regex;
            Type = type;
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
    /// A text-finder zone's settings: the keywords it looks for, where its data lies from them
    /// (positions), the data patterns, the ending keywords, the delimiter and the extractor.
    /// </summary>
    public class TextFinderSettings
    {
        public ObservableCollection<TextFinderRegexProperty> DataRegexs { get; private set; } = new ObservableCollection<TextFinderRegexProperty>();

        public ObservableCollection<TextFinderRegexProperty> KeywordRegexs { get; private set; } = new ObservableCollection<TextFinderRegexProperty>();

        public ObservableCollection<TextFinderRegexProperty> EndingKeywordRegexs { get; private set; } = new ObservableCollection<TextFinderRegexProperty>();

        public ObservableCollection<TextFinderPosition> Positions { get; private set; } = new ObservableCollection<TextFinderPosition>();

        public string Delimiter { get; set; } = " ";

        public ExtractorType ExtractorType { get; set; }

        /// <summary>The value is found from keywords (not from the data patterns alone).</summary>
        public bool IsKeywordRegexs => KeywordRegexs.Any(r => !string.IsNullOrEmpty(r.Regex));

        /// <summary>Every match is kept, not only the first.</summary>
        public bool IsMulti { get; set; }

        public bool IsKeywordWholeWord { get; set; }

        public bool IsDataWholeWord { get; set; }

        public void AddDataRegex(string regex) => DataRegexs.Add(new TextFinderRegexProperty(regex, TextFinderRegexType.Data));

        public void AddKeywordRegex(string regex) => KeywordRegexs.Add(new TextFinderRegexProperty(regex, TextFinderRegexType.Keyword));

        public void AddEndingKeywordRegex(string regex) => EndingKeywordRegexs.Add(new TextFinderRegexProperty(regex, TextFinderRegexType.EndingKeyword));

        public void RemoveDataRegex(TextFinderRegexProperty regex) => DataRegexs.Remove(regex);

        public void RemoveKeywrodRegex(TextFinderRegexProperty regex) => KeywordRegexs.Remove(regex);

        public void RemoveEndingKeywordRegex(TextFinderRegexProperty regex) => EndingKeywordRegexs.Remove(regex);

        /// <summary>Adds the position once (a position already there stays as it is).</summary>
        public void AddPosition(TextFinderPosition position)
        {
            if (!Positions.Contains(position))
                Positions.Add(position);
        }

        public void RemovePosition(TextFinderPosition position) => Positions.Remove(position);

        public TextFinderSettings Clone()
        {
            var clone = (TextFinderSettings)MemberwiseClone();
            clone.DataRegexs = Copy(DataRegexs);
            clone.KeywordRegexs = Copy(KeywordRegexs);
            clone.EndingKeywordRegexs = Copy(EndingKeywordRegexs);
            clone.Positions = new ObservableCollection<TextFinderPosition>(Positions);
            return clone;
        }

        private static ObservableCollection<TextFinderRegexProperty> Copy(ObservableCollection<TextFinderRegexProperty> list) =>
            new ObservableCollection<TextFinderRegexProperty>(list.Select(r => new TextFinderRegexProperty(r.Regex, r.Type)));
    }
}
