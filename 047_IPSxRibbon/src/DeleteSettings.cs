namespace IPSxRibbon
{
    /// <summary>The flows' "Delete" step: First is set before the first batch of an export or a discard.</summary>
    internal static class DeleteSettings
    {
        public static bool First { get; set; }
    }
}
