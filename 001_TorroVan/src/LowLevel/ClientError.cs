using System;

namespace TorroVan.LowLevel
{
  /// <summary>
  /// This exception is thrown when the server has sent a bad message or an error message.
  /// </summary>
  public class ClientError : Exception
  {
    /// <summary>
    /// Carries the server's error text or a description of the bad message.
    /// </summary>
    public ClientError(string message) : base(message) { }
  }
}
