namespace IPSxCore
{
    /// <summary>
    /// Licence features the programs ask for by kind rather than by id. Each one is a feature of
    /// the licence under the member's own name.
    /// </summary>
    public enum FeatureType
    {
        Verified,
        Purchased,
        AutoCapture,
        SelectOnce,
        DataSourceForWizard
    }
}
