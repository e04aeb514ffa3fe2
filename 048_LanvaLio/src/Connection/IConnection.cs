/*
 * Declares the async half of a partial connection contract whose sync counterparts mirror each
 * method: every call names a path with its path-argument names and IMessage values, plus a body,
 * file or query arguments depending on the verb, and resolves to a result of type T.
 */
using System;
using System.Threading.Tasks;
using TorroVan.Types;
using LanvaLio.Messages;

namespace LanvaLio.Connection
{
  public partial interface IConnection : IDisposable
  {
    string CurrentDatabase { get; }

    string CurrentUser { get; }

    #region Async

    /// <summary>
    /// Only GET takes query arguments.
    /// </summary>
    Task<T> SendGetAsync<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      string[] queryArgsNames,
      IMessage[] queryArgsValues
    );

    Task<T> SendPostAsync<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      IMessage body
    );

    Task<T> SendPutAsync<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      IMessage body
    );

    Task<T> SendPutFileAsync<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      BinaryData file
    );

    Task<T> SendPostMultipartAsync<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues,
      IMessage body
    );

    Task<T> SendDeleteAsync<T>(
      string path,
      string[] pathArgsNames,
      IMessage[] pathArgsValues
    );

    #endregion
  }
}
