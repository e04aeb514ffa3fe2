namespace IPSxCore
{
    /// <summary>What a data flow's run sets and resets on its run state.</summary>
    public partial class GlobalContext
    {
        /// <summary>How the input's images are taken as pages (one or two sides).</summary>
        public Arrangement Arrangement { get; set; }

        /// <summary>Whether an export clears the exported flags of the documents it reads first.</summary>
        public bool ResetExportFlag { get; set; }

        /// <summary>The licence features the run used so far (counted for the usage analytics).</summary>
        public System.Collections.Generic.HashSet<string> FeatureUsage { get; } = new System.Collections.Generic.HashSet<string>();

        public void ResetFeatureUsage() => FeatureUsage.Clear();

        public void ResetSummary() => Summary = new Summary();

        public void ClearVariables() => Variables.Clear();
    }
}
