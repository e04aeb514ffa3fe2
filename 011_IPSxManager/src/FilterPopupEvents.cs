namespace IPSxManager
{
    /// <summary>A column's filter pop-up closed (sender: its GridViewColumnFilterControl).</summary>
    public delegate void FilterPopupClosedEventHandler(object sender);

    /// <summary>A column's filter changed (sender: its GridViewColumnFilterControl).</summary>
    public delegate void FilterPopupChangedEventHandler(object sender);
}
