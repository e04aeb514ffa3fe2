namespace DraneTia
{
  /// <summary>The folder page by its older name: the same page as FolderSelection2.</summary>
  public class FolderSelection : FolderSelection2
  {
    public FolderSelection(ConnectorDrareNoSettings settings) : base(settings)
    {
    }
  }
}
