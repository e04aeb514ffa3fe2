/*
 * Routes IAuthenticationMethodService calls to API.AuthenticationMethod over the Connection passed
 * to the constructor. A single main configuration is loaded and saved as a whole. Individual
 * methods are listed by MCode and then loaded, updated or deleted by that code. Load returns a
 * list of MAuthenticationMethodConfigurationBase for one code, whereas Update takes a single one.
 * Every call is passed through unchanged.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary;

class AuthenticationMethodProprietaryService : IAuthenticationMethodService
{
  Connection dcc;

  public AuthenticationMethodProprietaryService(Connection dcc)
  {
    this.dcc = dcc;
  }

  public
  MAuthenticationMethodConfigurationMain
  LoadMainConfiguration()
  {
    return API.AuthenticationMethod.LoadMainConfiguration(dcc);
  }

  public
  void
  SaveMainConfiguration(MAuthenticationMethodConfigurationMain configuration_)
  {
    API.AuthenticationMethod.SaveMainConfiguration(configuration_, dcc);
  }

  public
  IList<MCode>
  Search()
  {
    return API.AuthenticationMethod.Search(dcc);
  }

  public
  IList<MAuthenticationMethodConfigurationBase>
  Load(MCode authenticationmethod_)
  {
    return API.AuthenticationMethod.Load(authenticationmethod_, dcc);
  }

  public
  void
  Update(MCode tmpthisinstance, MAuthenticationMethodConfigurationBase authenticationMethod_)
  {
    API.AuthenticationMethod.Update(tmpthisinstance, authenticationMethod_, dcc);
  }

  public
  void
  Delete(MCode tmpthisinstance)
  {
    API.AuthenticationMethod.Delete(tmpthisinstance, dcc);
  }
}
