/*
 * Adds blocking versions of the six request operations to the partial IConnection, with the same
 * parameters as the async ones but returning T directly.
 */
using TorroVan.Types;
using LanvaLio.Messages;

namespace LanvaLio.Connection
{
  public partial interface IConnection
  {
    #region Sync

    T SendGet<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      string[] queryArgsNames,
      IMessage[] queryArgsValues
    );

    T SendPost<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      IMessage body
    );

    T SendPut<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      IMessage body
    );

    /// <summary>
    /// Sends a BinaryData file instead of an IMessage body, unlike SendPut.
    /// </summary>
    T SendPutFile<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      BinaryData file
    );

    T SendPostMultipart<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      IMessage body
    );

    T SendDelete<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues
    );

    #endregion
  }
}
