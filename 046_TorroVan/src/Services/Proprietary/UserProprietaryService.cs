/*
 * Wraps each user operation in one call on the connection given to the constructor. Depending on
 * the method, bodies go as plain POST, PUT or multipart POST, and the reply is read as the
 * declared message type. Queries on the user collection share one route and differ only in the
 * format query value. Actions on one user add a segment after that user's code. Two helpers,
 * DownloadSigningCertificateToFile and LoadPhotoToFile, first check the destination name. They
 * then fetch binary data through the matching method in this class, create the destination folder
 * when the path names one, copy the data to disk and dispose it.
 */
using System;

using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class UserProprietaryService:IUserService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public UserProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IUserService Members

    /// <see cref="IUserService.PrepareCreate"/>
    public MUserCreateData PrepareCreate(MUserCreateData pDefinition)
    {
      // PrepareCreate sends the draft as multipart and gets back an MUserCreateData, the same type
      // Create accepts, so its result can be passed straight to Create.
      return Connection.SendPostMultipart<MUserCreateData>("/database/code({database})/user/prepareCreate", new String[0], new LowLevel.IMessage[0], pDefinition);
    }

    /// <see cref="IUserService.Create"/>
    public MCode Create(MUserCreateData pUser)
    {
      return Connection.SendPost<MCode>("/database/code({database})/user", new String[0], new LowLevel.IMessage[0], pUser);
    }

    /// <see cref="IUserService.Count"/>
    public MInteger Count(MUserSearchCriteria pCriteria)
    {
      // Count, SearchCode, SearchShortInfo and SearchInfo all send the same criteria to this
      // route. Only the "format" value at index 0 changes: "count", "code", "shortinfo" or "info".
      return Connection.SendGet<MInteger>("/database/code({database})/user", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("count"), pCriteria });
    }

    /// <see cref="IUserService.SearchCode"/>
    public System.Collections.Generic.IList<MCode> SearchCode(MUserSearchCriteria pCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MCode>>("/database/code({database})/user", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("code"), pCriteria });
    }

    /// <see cref="IUserService.SearchShortInfo"/>
    public System.Collections.Generic.IList<MUserShortInfo> SearchShortInfo(MUserSearchCriteria pCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MUserShortInfo>>("/database/code({database})/user", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("shortinfo"), pCriteria });
    }

    /// <see cref="IUserService.SearchInfo"/>
    public System.Collections.Generic.IList<MUserInfo> SearchInfo(MUserSearchCriteria pCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MUserInfo>>("/database/code({database})/user", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("info"), pCriteria });
    }

    /// <see cref="IUserService.Test"/>
    public MBool Test(MCode pUser)
    {
      // Test posts no body and reads an MBool answer for the user named in the {user} placeholder.
      return Connection.SendPost<MBool>("/database/code({database})/user/code({user})/test", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, null);
    }

    /// <see cref="IUserService.Load"/>
    public MUserInfo Load(MCode pUser)
    {
      return Connection.SendGet<MUserInfo>("/database/code({database})/user/code({user})", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IUserService.LoadCurrentUser()"/>
    public MUserInfo LoadCurrentUser()
    {
      // The fixed current segment selects the user, so no user code is sent. The same holds for
      // the configuration routes below.
      return Connection.SendGet<MUserInfo>("/database/code({database})/user/current", new String[0], new LowLevel.IMessage[0], new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IUserService.LoadConfiguration"/>
    public MUsersConfiguration LoadConfiguration()
    {
      return Connection.SendGet<MUsersConfiguration>("/database/code({database})/user/configuration", new String[0], new LowLevel.IMessage[0], new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IUserService.SaveConfiguration"/>
    public void SaveConfiguration(MUsersConfiguration pUsersConfiguration)
    { 
      // Configuration is read with GET and written with PUT on the same route.
      Connection.SendPut<Object>("/database/code({database})/user/configuration", new String[0], new LowLevel.IMessage[0], pUsersConfiguration);
    }

    /// <see cref="IUserService.UpdateIndexModelBasedOnContext"/>
    public MIndexModelInfo UpdateIndexModelBasedOnContext(MUserContextUpdateIndexModelData pData)
    {
      // Sent as multipart and answered with an MIndexModelInfo. Like CallSearchOnlabelScript, it
      // names no user, so the route alone identifies the action.
      return Connection.SendPostMultipart<MIndexModelInfo>("/database/code({database})/user/updateIndexModelBasedOnContext", new String[0], new LowLevel.IMessage[0], pData);
    }

    /// <see cref="IUserService.CallSearchOnlabelScript"/>
    public MCode CallSearchOnlabelScript()
    {
      // Posts a null body with no parameters besides {database}, and reads the reply as an MCode.
      return Connection.SendPost<MCode>("/database/code({database})/user/callsearchonlabelscript", new String[0], new LowLevel.IMessage[0], null);
    }

    /// <see cref="IUserService.Update"/>
    public void Update(MCode pUser, MUserUpdateData pData)
    {
      Connection.SendPost<Object>("/database/code({database})/user/code({user})", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, pData);
    }

    /// <see cref="IUserService.UpdateIndexCard"/>
    public void UpdateIndexCard(MCode pUser, MIndexCard pCard)
    {
      // Index card, licence type, photo and password each have their own segment under the user
      // route. Licence type goes by PUT, photo by multipart POST, and the others by plain POST.
      Connection.SendPost<Object>("/database/code({database})/user/code({user})/indexcard", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, pCard);
    }

    /// <see cref="IUserService.UpdateLicenseType"/>
    public void UpdateLicenseType(MCode pUser, MString pLicenseType)
    {
      Connection.SendPut<Object>("/database/code({database})/user/code({user})/licencetype", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, pLicenseType);
    }

    /// <see cref="IUserService.UpdatePhoto"/>
    public void UpdatePhoto(MCode pUser, MUserPhotoInfo pPhoto)
    {
      Connection.SendPostMultipart<Object>("/database/code({database})/user/code({user})/photo", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, pPhoto);
    }

    /// <see cref="IUserService.ChangePassword"/>
    public void ChangePassword(MCode pUser, MPasswordChange pPasswordChange)
    {
      Connection.SendPost<Object>("/database/code({database})/user/code({user})/password", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, pPasswordChange);
    }

    /// <see cref="IUserService.InvalidLicense"/>
    public void InvalidLicense(MCode pUser)
    {
      // InvalidLicense, Desactivate, Reactivate and Unlock all post a null body; only the route
      // segment tells them apart.
      Connection.SendPost<Object>("/database/code({database})/user/code({user})/invalidlicense", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, null);
    }

    /// <see cref="IUserService.Desactivate"/>
    public void Desactivate(MCode pUser)
    {
      Connection.SendPost<Object>("/database/code({database})/user/code({user})/desactivate", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, null);
    }

    /// <see cref="IUserService.Reactivate"/>
    public void Reactivate(MCode pUser)
    {
      Connection.SendPost<Object>("/database/code({database})/user/code({user})/reactivate", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, null);
    }

    /// <see cref="IUserService.Delete"/>
    public void Delete(MCode pUser)
    {
      Connection.SendDelete<Object>("/database/code({database})/user/code({user})", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser });
    }

    /// <see cref="IUserService.Unlock"/>
    public void Unlock(MCode pUser)
    {
      Connection.SendPost<Object>("/database/code({database})/user/code({user})/unlock", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, null);
    }
    #endregion

    #region Signing certificates services
    /// <see cref="IUserService.AddSigningCertificate"/>
    public MUserSigningCertificateBaseInfo AddSigningCertificate(MCode pUser, MUserSigningCertificateCreateData pCertificate)
    {      
      // The certificate goes as multipart under the user's certificate route, and the reply is its
      // base info instead of a bare code.
      return Connection.SendPostMultipart<MUserSigningCertificateBaseInfo>("/database/code({database})/user/code({user})/certificate", new String[] { "user" }, new LowLevel.IMessage[] { pUser }, pCertificate);
    }

    /// <see cref="IUserService.DownloadSigningCertificate"/>
    public BinaryData DownloadSigningCertificate(MCode pUser, MCode pCertificateCode)
    {
      // Two placeholders are filled, {user} and {certificateCode}, each from the value at the same
      // index. Reordering one array without the other would put the codes in the wrong segments.
      return Connection.SendGet<BinaryData>("/database/code({database})/user/code({user})/certificate/code({certificateCode})/file", new String[] { "user", "certificateCode" }, new LowLevel.IMessage[] { pUser,pCertificateCode }, new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IUserService.DownloadSigningCertificateToFile"/>
    public void DownloadSigningCertificateToFile(MCode pUser,MCode pCertificateCode,String pDestinationFile)
    {
      // The name is checked before any request, so a blank path throws ArgumentException and
      // nothing is downloaded.
      if (String.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
      // The using block disposes the downloaded data after the copy, and also when creating the
      // folder or writing the file throws.
      using (BinaryData file=DownloadSigningCertificate(pUser, pCertificateCode))
      {
        // For a bare name such as "cert.cer", GetDirectoryName returns an empty string, so no
        // folder is made and the file goes relative to the current directory. For
        // "out\certs\cert.cer" it returns "out\certs", which CreateDirectory creates along with
        // any missing parent.
        String destinationFolder = System.IO.Path.GetDirectoryName(pDestinationFile);
        // The folder is created only after the download has returned, so a failed request leaves
        // no new folder behind.
        if (!String.IsNullOrWhiteSpace(destinationFolder) && !System.IO.Directory.Exists(destinationFolder)) System.IO.Directory.CreateDirectory(destinationFolder);
        file.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <see cref="IUserService.RemoveSigningCertificate"/>
    public void RemoveSigningCertificate(MCode pUser, MCode pCertificateCode)
    {
      Connection.SendDelete<Object>("/database/code({database})/user/code({user})/certificate/code({certificateCode})", new String[] { "user", "certificateCode" }, new LowLevel.IMessage[] { pUser,pCertificateCode });
    }
    #endregion

    /// <see cref="IUserService.LoadPhoto"/>
    public BinaryData LoadPhoto(MCode pUser)
    {
      // The photo is read from the loadPhoto segment, while UpdatePhoto writes to the photo
      // segment.
      return Connection.SendGet<BinaryData>("/database/code({database})/user/code({user})/loadPhoto", new String[] { "user" }
            , new LowLevel.IMessage[] { pUser }, new String[0], new LowLevel.IMessage[0]);
    }

    /// <see cref="IUserService.LoadPhotoToFile"/>
    public void LoadPhotoToFile(MCode pUser,String pDestinationFile)
    {
      // Same steps as DownloadSigningCertificateToFile: reject a blank name, download, create the
      // folder when the path names one, then copy to disk and dispose the data.
      if (String.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
      using (BinaryData file=LoadPhoto(pUser))
      {
        String destinationFolder = System.IO.Path.GetDirectoryName(pDestinationFile);
        if (!String.IsNullOrWhiteSpace(destinationFolder) && !System.IO.Directory.Exists(destinationFolder)) System.IO.Directory.CreateDirectory(destinationFolder);
        file.CopyToUnmanagedFile(pDestinationFile);
      }
    }
  }
  #endregion
}
