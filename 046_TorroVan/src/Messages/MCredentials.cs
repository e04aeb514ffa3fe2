using System;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MCredentials
  // **************************************************************************

  /// <summary>
  /// A pair of user name and password.
  /// </summary>
  [Serializable]
  public class MCredentials : IMessage
  {
    /// <summary>
    /// User name.
    /// </summary>
    [JsonProperty(PropertyName = "user")]
    public string User;

    /// <summary>
    /// User password.
    /// </summary>
    [JsonProperty(PropertyName = "password")]
    public string Password;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MCredentials()
    {
      // User and Password both start as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MCredentials to copy</param>
    public MCredentials(MCredentials toCopy)
    {
      User = toCopy.User;
      // The password string is copied as is into the new instance.
      Password = toCopy.Password;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      // Initialize does not clear User or Password.
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
