using System;
using System.Net.Sockets;

namespace TorroVan.LowLevel
{
  /// <summary>
  /// This class represents the connection acknowledgement from the dialoge server.
  /// It can be an ACCEPT (code = 0) or a REJECT (code = 1)
  /// </summary>
  public class ConnectionAck
  {
    /// <summary>
    /// By the class description, code 0 means accept and 1 means reject. The code is stored without
    /// checking.
    /// </summary>
    public ConnectionAck(byte code, String message)
    {
      this.code = code;
      this.message = message;
    }

    public byte GetCode()
    {
      return code;
    }

    public String GetMessage()
    {
      return message;
    }

    private byte code;
    private String message;
  }

}
