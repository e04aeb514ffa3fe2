namespace DraneTia {
  public partial class ConnectorDrareNoSettings {
    /// <summary>
    /// The Overwrite codes the connectors take when the object exists: fail, leave it, store
    /// the new one as "name (1)", or update the existing one.
    /// </summary>
    public static class OverwriteOptions {
      public const int Never = 0;
      public const int Ignore = 1;
      public const int Rename = 2;
      public const int Update = 3;
    }
  }
}
