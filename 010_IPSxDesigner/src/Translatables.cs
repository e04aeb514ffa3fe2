namespace IPSxDesigner
{
    /// <summary>Keys of texts the designer asks the string table for by name (nameof).</summary>
    public static class Translatables
    {
        public const string Field = "Field";
    }
}
