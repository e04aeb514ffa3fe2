/*
 * Wraps each user endpoint of the server API as a static method that forwards to a caller-supplied
 * Connection. Every method passes a path template, then the names and values of its path
 * placeholders as two arrays matched by position. It then passes query names and values for GET, a
 * body for POST or PUT, or nothing more for DELETE. No method passes a value for the {database}
 * placeholder. The class holds no state, so calls can be made in any order. Count and the three
 * searches share one GET path and differ only in the format value they send with the criteria.
 */
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to users.
    /// </summary>
    public class User
    {
        /// <summary>
        /// The private constructor stops instances from being created; every member is static and
        /// the Connection is passed on each call.
        /// </summary>
        private User () {}

        /// <summary>
        /// Calls API /database/code({database})/user/prepareCreate (POST).
        /// </summary>
        public static MUserCreateData PrepareCreate (
            MUserCreateData definition_,
            Connection connection_)
        {
            // Sent through the multipart POST variant rather than SendPost. The reply is read as
            // MUserCreateData, the same type that Create takes as its body.
            return connection_.SendPostMultipart<MUserCreateData> (
                    "/database/code({database})/user/prepareCreate",
                    new string[] { },
                    new IMessage[] { },
                    definition_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user (POST).
        /// </summary>
        public static MCode Create (
            MUserCreateData user_,
            Connection connection_)
        {
            // Posts the creation data as the body, with no path placeholders besides {database};
            // the reply is read as the new user's MCode.
            return connection_.SendPost<MCode> (
                    "/database/code({database})/user",
                    new string[] { },
                    new IMessage[] { },
                    user_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user (GET).
        /// </summary>
        public static MInteger Count (
            MUserSearchCriteria criteria_,
            Connection connection_)
        {
            // Sends format=count and the criteria as query values. The names and values arrays are
            // paired by position, so 'format' goes with MCode("count") and 'criteria' with
            // criteria_. The reply is read as one MInteger.
            return connection_.SendGet<MInteger> (
                    "/database/code({database})/user",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "count" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user (GET).
        /// </summary>
        public static IList<MCode> SearchCode (
            MUserSearchCriteria criteria_,
            Connection connection_)
        {
            // Same path and criteria as Count; only the format value changes, here to "code", and
            // the reply type changes with it to a list of MCode.
            return connection_.SendGet<IList<MCode>> (
                    "/database/code({database})/user",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "code" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user (GET).
        /// </summary>
        public static IList<MUserShortInfo> SearchShortInfo (
            MUserSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "shortinfo" selects the short shape, so the reply is read as a list of
            // MUserShortInfo; keep the format string and the generic type in step when editing.
            return connection_.SendGet<IList<MUserShortInfo>> (
                    "/database/code({database})/user",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "shortinfo" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user (GET).
        /// </summary>
        public static IList<MUserInfo> SearchInfo (
            MUserSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "info" returns full MUserInfo records. Count, SearchCode, SearchShortInfo and
            // SearchInfo differ only in this format string and their return type.
            return connection_.SendGet<IList<MUserInfo>> (
                    "/database/code({database})/user",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "info" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/test (POST).
        /// </summary>
        public static MBool Test (
            MCode user_,
            Connection connection_)
        {
            // The user code fills the {user} placeholder and the POST carries a null body; the
            // answer is read as an MBool.
            return connection_.SendPost<MBool> (
                    "/database/code({database})/user/code({user})/test",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user}) (GET).
        /// </summary>
        public static MUserInfo Load (
            MCode user_,
            Connection connection_)
        {
            // Reads a single user by code. {user} comes from user_ and the query arrays are empty,
            // so no format value is sent, unlike the search calls.
            return connection_.SendGet<MUserInfo> (
                    "/database/code({database})/user/code({user})",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/current (GET).
        /// </summary>
        public static MUserInfo LoadCurrentUser (
            Connection connection_)
        {
            // Takes no user code; the segment 'current' stands where other calls put code({user}).
            return connection_.SendGet<MUserInfo> (
                    "/database/code({database})/user/current",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/configuration (GET).
        /// </summary>
        public static MUsersConfiguration LoadConfiguration (
            Connection connection_)
        {
            // Reads the user configuration for the database as MUsersConfiguration;
            // SaveConfiguration writes the same type back to the same path with PUT.
            return connection_.SendGet<MUsersConfiguration> (
                    "/database/code({database})/user/configuration",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/configuration (PUT).
        /// </summary>
        public static void SaveConfiguration (
            MUsersConfiguration usersConfiguration_,
            Connection connection_)
        {
            // PUT with the configuration as body; the reply is typed as object and discarded, so
            // the method returns nothing.
            connection_.SendPut<object> (
                    "/database/code({database})/user/configuration",
                    new string[] { },
                    new IMessage[] { },
                    usersConfiguration_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/updateIndexModelBasedOnContext (POST).
        /// </summary>
        public static MIndexModelInfo UpdateIndexModelBasedOnContext (
            MUserContextUpdateIndexModelData data_,
            Connection connection_)
        {
            // Another multipart POST, like PrepareCreate, with no placeholders besides {database};
            // the reply is read as MIndexModelInfo.
            return connection_.SendPostMultipart<MIndexModelInfo> (
                    "/database/code({database})/user/updateIndexModelBasedOnContext",
                    new string[] { },
                    new IMessage[] { },
                    data_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/callsearchonlabelscript (POST).
        /// </summary>
        public static MCode CallSearchOnlabelScript (
            Connection connection_)
        {
            // POST with a null body and no placeholders besides {database}; the reply is read as
            // an MCode.
            return connection_.SendPost<MCode> (
                    "/database/code({database})/user/callsearchonlabelscript",
                    new string[] { },
                    new IMessage[] { },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user}) (POST).
        /// </summary>
        public static void Update (
            MCode user_,
            MUserUpdateData data_,
            Connection connection_)
        {
            // Posts the new data to the same path that Load reads with GET and Delete removes; the
            // reply is discarded.
            connection_.SendPost<object> (
                    "/database/code({database})/user/code({user})",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    data_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/indexcard (POST).
        /// </summary>
        public static void UpdateIndexCard (
            MCode user_,
            MIndexCard card_,
            Connection connection_)
        {
            // Posts the index card as the body under the user's path; nothing is returned.
            connection_.SendPost<object> (
                    "/database/code({database})/user/code({user})/indexcard",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    card_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/licencetype (PUT).
        /// </summary>
        public static void UpdateLicenseType (
            MCode user_,
            MString licenseType_,
            Connection connection_)
        {
            // The path segment is written 'licencetype' while the method name uses License, so the
            // URL must keep the path spelling. The license type travels as an MString body with
            // PUT.
            connection_.SendPut<object> (
                    "/database/code({database})/user/code({user})/licencetype",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    licenseType_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/photo (POST).
        /// </summary>
        public static void UpdatePhoto (
            MCode user_,
            MUserPhotoInfo photo_,
            Connection connection_)
        {
            // Photo data goes through the multipart POST to the 'photo' segment; LoadPhoto reads
            // from a different segment, 'loadPhoto'.
            connection_.SendPostMultipart<object> (
                    "/database/code({database})/user/code({user})/photo",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    photo_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/password (POST).
        /// </summary>
        public static void ChangePassword (
            MCode user_,
            MPasswordChange passwordChange_,
            Connection connection_)
        {
            // Posts the password change message as the body for the user named in {user}; nothing
            // is returned.
            connection_.SendPost<object> (
                    "/database/code({database})/user/code({user})/password",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    passwordChange_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/invalidlicense (POST).
        /// </summary>
        public static void InvalidLicense (
            MCode user_,
            Connection connection_)
        {
            // InvalidLicense, Desactivate, Reactivate and Unlock all post a null body to a segment
            // after code({user}); only the segment name differs.
            connection_.SendPost<object> (
                    "/database/code({database})/user/code({user})/invalidlicense",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/desactivate (POST).
        /// </summary>
        public static void Desactivate (
            MCode user_,
            Connection connection_)
        {
            // Desactivate and Reactivate target two sibling segments of the same user path;
            // neither sends a body nor returns a value.
            connection_.SendPost<object> (
                    "/database/code({database})/user/code({user})/desactivate",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/reactivate (POST).
        /// </summary>
        public static void Reactivate (
            MCode user_,
            Connection connection_)
        {
            // Same call shape as Desactivate, with the segment 'reactivate'.
            connection_.SendPost<object> (
                    "/database/code({database})/user/code({user})/reactivate",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user}) (DELETE).
        /// </summary>
        public static void Delete (
            MCode user_,
            Connection connection_)
        {
            // SendDelete takes no body argument, only the placeholders; it targets the same path
            // that Load and Update use.
            connection_.SendDelete<object> (
                    "/database/code({database})/user/code({user})",
                    new string[] { "user", },
                    new IMessage[] { user_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/unlock (POST).
        /// </summary>
        public static void Unlock (
            MCode user_,
            Connection connection_)
        {
            // Posts a null body to the unlock segment of the user's path.
            connection_.SendPost<object> (
                    "/database/code({database})/user/code({user})/unlock",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/certificate (POST).
        /// </summary>
        public static MUserSigningCertificateBaseInfo AddSigningCertificate (
            MCode user_,
            MUserSigningCertificateCreateData certificate_,
            Connection connection_)
        {
            // Certificate data goes in a multipart POST under the user's path; the reply is read
            // as MUserSigningCertificateBaseInfo.
            return connection_.SendPostMultipart<MUserSigningCertificateBaseInfo> (
                    "/database/code({database})/user/code({user})/certificate",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    certificate_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/certificate/code({certificateCode})/file (GET).
        /// </summary>
        public static BinaryData DownloadSigningCertificate (
            MCode user_,
            MCode certificateCode_,
            Connection connection_)
        {
            // Two placeholders are filled here, 'user' with user_ and 'certificateCode' with
            // certificateCode_, in the same order in both arrays. The file comes back as
            // BinaryData.
            return connection_.SendGet<BinaryData> (
                    "/database/code({database})/user/code({user})/certificate/code({certificateCode})/file",
                    new string[] { "user", "certificateCode", },
                    new IMessage[] { user_, certificateCode_, },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/certificate/code({certificateCode}) (DELETE).
        /// </summary>
        public static void RemoveSigningCertificate (
            MCode user_,
            MCode certificateCode_,
            Connection connection_)
        {
            // Deletes the certificate path without the '/file' suffix that the download uses, with
            // the same two placeholders in the same order.
            connection_.SendDelete<object> (
                    "/database/code({database})/user/code({user})/certificate/code({certificateCode})",
                    new string[] { "user", "certificateCode", },
                    new IMessage[] { user_, certificateCode_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/user/code({user})/loadPhoto (GET).
        /// </summary>
        public static BinaryData LoadPhoto (
            MCode user_,
            Connection connection_)
        {
            // Reads the photo as BinaryData from 'loadPhoto', not from the 'photo' segment that
            // UpdatePhoto posts to; no query values are sent.
            return connection_.SendGet<BinaryData> (
                    "/database/code({database})/user/code({user})/loadPhoto",
                    new string[] { "user", },
                    new IMessage[] { user_, },
                    new string[] { },
                    new IMessage[] { }
                );
        }
    }
}
