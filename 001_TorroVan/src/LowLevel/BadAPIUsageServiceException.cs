using System;

namespace TorroVan.LowLevel
{
  /// <summary>
  /// This exception is thrown when the client has badly used the API.
  /// </summary>
  public class BadAPIUsageServiceException : Exception
  {
    /// <summary>
    /// Carries only a message describing the misuse.
    /// </summary>
    public BadAPIUsageServiceException(string message) : base(message) { }
  }

}
