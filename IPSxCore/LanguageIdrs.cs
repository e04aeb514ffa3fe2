namespace IPSxCore
{
    /// <summary>A recognition language (IdrsLanguage.Language's numbers), as the zones' OCR settings take it.</summary>
    public struct LanguageIdrs
    {
        private readonly int value;

        public LanguageIdrs(int value)
        {
            this.value = value;
        }

        public static implicit operator LanguageIdrs(int value) => new LanguageIdrs(value);

        public static implicit operator int(LanguageIdrs language) => language.value;

        public override string ToString() => value.ToString();
    }
}
