/*
 * Wraps a native license-decoding library in instance methods that return 0 on success and turn
 * every failure into an RMSLicenseDecodeException, whose message ends with the name of the failing
 * method. A session starts with VLScgInitialize. Its handle is then passed to VLScgReset,
 * VLScgDecodeLicenseExt and VLScgGetErrorMessage, and the session ends with VLScgCleanup. Reset
 * and license decoding first read the loaded library's file version and choose a matching native
 * code structure. The native call fills that structure, and a CopyCodeT overload copies its fields
 * into the caller's CodeT. After a nonzero native result, the handle-based methods fetch the
 * library's cached message through GetErrorMsgString, while the two revocation-ticket decoders
 * take no handle and report an empty message.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Linq;
using SentinelRMSDecode.Structs;
using SentinelRMSDecode.Interface;
using SentinelRMSDecode.RMSException;

namespace SentinelRMSDecode
{
    /// <summary> The .NET wrapper for RMS Decode API</summary>
    public class RMSDKDecode
    {
        /// <summary>
        /// Initializes and sets the structure sizes and alignment.
        /// This method must be called before any other API call in the liblsdecode_mt library.
        /// </summary>
        ///
        /// <retval value = 0 > VLS_PM_SUCCESS </retval>
        /// <retval value = other_than_zero > all error codes</retval>
        public UInt32 VLScgInitialize(ref Int32 iHandle)
        {
            // Starts at 0 so the generic catch below can tell a failure that came before any
            // native result (reported as 501) from one that followed a failing result (reported
            // with that result).
            UInt32 uiVLSretValue = 0;
            // Every nonzero result ends in a throw, so this method can only return 0. Checking the
            // return value and catching the exception therefore give the caller the same
            // information.
            try
            {
                // The handle is passed by reference, so the native call may write it. Whatever
                // value it holds afterwards is the one the caller must pass to every later method
                // of the session, VLScgCleanup included.
                uiVLSretValue = LSDecodeAPI.VLScgInitialize(ref iHandle);
                // Any nonzero value counts as an error; there is no list of tolerated codes.
                if (uiVLSretValue != 0)
                {
                    // This is thrown inside the try on purpose so the first catch below rethrows
                    // it with ":VLScgInitialize" appended. A library message "X" therefore reaches
                    // the caller as "X:VLScgInitialize". If the message lookup itself fails, the
                    // exception that escapes carries the lookup's code, with text
                    // ":VLScgGetErrorMessage:VLScgInitialize".
                    throw new RMSLicenseDecodeException(uiVLSretValue, GetErrorMsgString(iHandle));
                }
            }//catch for RMSLicenseException rethrow it
            catch (RMSLicenseDecodeException rmslicexception)
            {
                // A new exception is built, so the code is kept and the method name is appended,
                // but the stack trace of the caught exception is not carried over. An exception
                // thrown from a catch block is not caught again by the sibling catch below.
                throw new RMSLicenseDecodeException(rmslicexception.getErrorCode(), rmslicexception.getErrorMessage() + ":VLScgInitialize");
            }
            catch (Exception tempexce)
            {   //For any other exception check retvalue from Decode function first and throw that exception otherwise throw
                //501 exception
                if (uiVLSretValue != 0)
                {
                    // Reached when a non-library exception follows a failing native result. The
                    // native code is kept, and the exception's full ToString text, including its
                    // type and stack trace, becomes the message.
                    throw new RMSLicenseDecodeException(uiVLSretValue, tempexce.ToString() + ":VLScgInitialize");
                }
                else
                    throw new RMSLicenseDecodeException(501, tempexce.ToString() + ":VLScgInitialize");
            }
            // Only 0 can arrive here; every other value was thrown above.
            return uiVLSretValue;
        }
        #region VLScgReset

        /// <summary>
        /// Wrapper for VLScgReset
        /// </summary>
        /// <param name="iHandle"></param>
        /// 
        public UInt32 VLScgReset(Int32 iHandle, ref CodeT codep)
        {
            #region workaround for version 8.3.0 where the major version of 1770 lib is 8, and minor version is 3.
            // Below, at most one of these six flags is set. If none is set, the fallback branch
            // hands the caller's CodeT straight to the native call.
            bool isrmsc820 = false;
            bool isrmsc830 = false;
            bool isRmsc840orlower = false;
            bool isRmsc862orhigher = false;
            bool isRmsc900orlower = false;
            bool isRmsc910 = false;
            // The file version of the loaded native library decides which structure layout the
            // native call is given. This read sits outside the try, so an exception raised here
            // reaches the caller unwrapped, without the 501 conversion or the method-name suffix.
            FileVersionInfo iVersionInfo = LSDecodeAPI.GetLibVersion();
            // Any major 8 build with minor below 3, such as 8.0, 8.1 or 8.2, selects the CodeT823
            // layout.
            if (iVersionInfo.FileMajorPart == 8 && iVersionInfo.FileMinorPart < 3)
            {
                isrmsc820 = true;
            }
            else if (iVersionInfo.FileMajorPart == 8 && iVersionInfo.FileMinorPart == 3)
            {
                // Major 8 with minor exactly 3 selects CodeT830, whatever the build part.
                isrmsc830 = true;
            }
            else if (iVersionInfo.FileMajorPart == 8 && iVersionInfo.FileMinorPart > 3)
            {
                // Among major 8 versions with minor above 3, only minor 6 together with build 2
                // selects CodeT862. For example, 8.6.2 goes here, while 8.5.0, 8.6.1 and 8.6.3
                // take the else branch.
                if (iVersionInfo.FileMinorPart == 6 && iVersionInfo.FileBuildPart == 2)
                {
                    // Set only for file version 8.6 with build part exactly 2; the flag name does
                    // not widen that test.
                    isRmsc862orhigher = true;
                }
                else
                {
                    // Every other 8.x with minor above 3 uses the CodeT840 layout, for example
                    // 8.4.0 or 8.7.1.
                    isRmsc840orlower = true;
                }
            }
            else
            {
                // Versions that are not major 8 end up here. Major 9 with minor 0 selects
                // CodeT900, and major 9 with minor 1 selects CodeT910.
                if (iVersionInfo.FileMajorPart == 9 && iVersionInfo.FileMinorPart == 0)
                {
                    // Any 9.0 build, whatever its build part.
                    isRmsc900orlower = true;
                }
                else if (iVersionInfo.FileMajorPart == 9 && iVersionInfo.FileMinorPart == 1)
                {
                    // Any 9.1 build. A version such as 9.2, 10.0 or 7.5 sets no flag and uses the
                    // fallback branch.
                    isRmsc910 = true;
                }
            }
            #endregion
            // Declared outside the try so both catch blocks can read the native result after the
            // try has been left.
            UInt32 iRetval = 0;
            // Version selection is finished before this point, so only the native call, the copy
            // and the result check are covered by the exception conversion below.
            try
            {

                // Each branch lets the native call fill a freshly constructed, default-valued
                // structure of the matching type, not the caller's codep. Values the caller placed
                // in codep are not sent to the library on these paths, and CopyCodeT then writes
                // the result into codep.
                if (isrmsc820)
                {
                    // CodeT823 layout, used for major 8 with minor below 3.
                    CodeT823 retVal_tempCode = new CodeT823();
                    iRetval = LSDecodeAPI.VLScgReset(iHandle, ref retVal_tempCode);
                    // The copy runs before the result is checked, so codep is overwritten even
                    // when the native call reports an error and the method then throws.
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if (isrmsc830)
                {
                    // CodeT830 layout, used for exactly 8.3.
                    CodeT830 retVal_tempCode = new CodeT830();
                    iRetval = LSDecodeAPI.VLScgReset(iHandle, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if (isRmsc840orlower)
                {
                    // CodeT840 layout, used for 8.x with minor above 3, except 8.6 build 2.
                    CodeT840 retVal_tempCode = new CodeT840();
                    iRetval = LSDecodeAPI.VLScgReset(iHandle, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if(isRmsc862orhigher)
                {
                    // CodeT862 layout, used only for 8.6 build 2.
                    CodeT862 retVal_tempCode = new CodeT862();
                    iRetval = LSDecodeAPI.VLScgReset(iHandle, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if(isRmsc900orlower)
                {
                    // CodeT900 layout for 9.0. CopyCodeT then also fills the identifier,
                    // time-of-day and cloud fields that the older overloads leave alone.
                    CodeT900 retVal_tempCode = new CodeT900();
                    iRetval = LSDecodeAPI.VLScgReset(iHandle, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if(isRmsc910)
                {
                    // CodeT910 layout for 9.1, the only path that sets the activation time fields
                    // of codep.
                    CodeT910 retVal_tempCode = new CodeT910();
                    iRetval = LSDecodeAPI.VLScgReset(iHandle, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else
                {
                    // Fallback for versions without a dedicated layout. codep itself is passed by
                    // reference, so the library reads and writes the caller's structure directly,
                    // and no copy step follows.
                    iRetval = LSDecodeAPI.VLScgReset(iHandle, ref codep);
                }
                // A nonzero result is an error. The message the library cached for this handle
                // becomes the exception text.
                if (iRetval != 0)
                {
                    // Caught by the first catch below, which keeps the code and appends
                    // ":VLScgReset".
                    throw new RMSLicenseDecodeException(iRetval, GetErrorMsgString(iHandle));
                }
            }//catch for RMSLicenseException rethrow it
            catch (RMSLicenseDecodeException rmslicexception)
            {
                // Produces messages such as "<library message>:VLScgReset". The error code passes
                // through unchanged, including a code raised while fetching the message.
                throw new RMSLicenseDecodeException(rmslicexception.getErrorCode(), rmslicexception.getErrorMessage() + ":VLScgReset");
            }
            catch (Exception tempexce)
            {   //For any other exception check retvalue from Decode function first and throw that exception otherwise throw
                //501 exception
                if (iRetval != 0)
                {
                    // For example, if CopyCodeT threw after the native call had already returned
                    // an error, that native code is kept. Otherwise code 501 is reported.
                    throw new RMSLicenseDecodeException(iRetval, tempexce.ToString() + ":VLScgReset");
                }
                else
                    throw new RMSLicenseDecodeException(501, tempexce.ToString() + ":VLScgReset");
            }
            // Only 0 can be returned; nonzero results always leave by exception.
            return iRetval;
        }
        #endregion
        #region VLScgCleanup
        /// <summary>
        /// Cleans up the RMD resources used during a license decoding session.
        /// Call this method to free any memory allocated on behalf of the client.
        ///
        /// Call this function if the tool is no longer using liblsdecode_mt.<P>
        ///
        /// <H3>NOTE:</H3> Once you call this function, no other functions can successfully be called.
        /// </summary>
        ///
        /// <retval value = 0 > VLS_PM_SUCCESS </retval>
        /// <retval value = other than zero > all error codes</retval>
        public UInt32 VLScgCleanup(ref Int32 iHandle)
        {
            // Starts at 0 so that an exception before the native call returns is reported as 501
            // rather than as a library code.
            UInt32 uiVLSretValue = 0;
            try
            {
                // The handle is passed by reference, as in VLScgInitialize. Call this last for a
                // handle, after all decoding and error-message lookups that use it.
                uiVLSretValue = LSDecodeAPI.VLScgCleanup(ref iHandle);
                if (uiVLSretValue != 0)
                {
                    // The message is looked up with whatever value the native call left in
                    // iHandle, because the handle was passed by reference.
                    throw new RMSLicenseDecodeException(uiVLSretValue, GetErrorMsgString(iHandle));
                }
            }//catch for RMSLicenseException rethrow it
            catch (RMSLicenseDecodeException rmslicexception)
            {
                // Appends ":VLScgCleanup" and keeps the library's error code.
                throw new RMSLicenseDecodeException(rmslicexception.getErrorCode(), rmslicexception.getErrorMessage() + ":VLScgCleanup");
            }
            catch (Exception tempexce)
            {   //For any other exception check retvalue from Decode function first and throw that exception otherwise throw
                //501 exception
                if (uiVLSretValue != 0)
                {
                    // A non-library exception after a failing result keeps the native code, with
                    // the exception's full text as the message.
                    throw new RMSLicenseDecodeException(uiVLSretValue, tempexce.ToString() + ":VLScgCleanup");
                }
                else
                    throw new RMSLicenseDecodeException(501, tempexce.ToString() + ":VLScgCleanup");
            }
            // Reached only with value 0.
            return uiVLSretValue;
        }
        #endregion
        /// <summary>
        /// Wrapper for VLScgDecodeLicenseExt with CodeP exception handling
        /// 
        /// </summary>
        /// <param name="iHandle"></param>
        /// <param name="AnyLicenseString"></param>
        /// <param name="lic_string"></param>
        /// <param name="lic_string_length"></param>
        /// <param name="codep"></param>
        /// <returns></returns>
        /// 
        public UInt32 VLScgDecodeLicenseExt(Int32 iHandle, String AnyLicenseString, StringBuilder lic_string, ref int lic_string_length, ref CodeT codep)
        {
            #region workaround for version 8.3.0 where the major version of 1770 lib is 8, and minor version is 3.
            // Same version selection as in VLScgReset. The two blocks must be changed together, or
            // reset and decode would hand the library different layouts for the same version.
            bool isrmsc820 = false;
            bool isrmsc830 = false;
            bool isRmsc840orlower = false;
            bool isRmsc862orhigher = false;
            bool isRmsc900orlower = false;
            bool isRmsc910 = false;
            // Read before the argument checks and outside the try, so a failure here reaches the
            // caller without the 501 conversion.
            FileVersionInfo iVersionInfo = LSDecodeAPI.GetLibVersion();
            // Major 8 with minor below 3 uses CodeT823, as in VLScgReset.
            if (iVersionInfo.FileMajorPart == 8 && iVersionInfo.FileMinorPart < 3)
            {
                isrmsc820 = true;
            }
            else if (iVersionInfo.FileMajorPart == 8 && iVersionInfo.FileMinorPart == 3)
            {
                isrmsc830 = true;
            }
            else if (iVersionInfo.FileMajorPart == 8 && iVersionInfo.FileMinorPart > 3)
            {
                // Example: file version 8.6.2 selects CodeT862, while 8.6.0 and 8.7.0 fall through
                // to CodeT840.
                if (iVersionInfo.FileMinorPart == 6 && iVersionInfo.FileBuildPart == 2)
                {
                    isRmsc862orhigher = true;
                }
                else
                {
                    isRmsc840orlower = true;
                }
            }
            else
            {
                if (iVersionInfo.FileMajorPart == 9 && iVersionInfo.FileMinorPart == 0)
                {
                    isRmsc900orlower = true;
                }
                else if (iVersionInfo.FileMajorPart == 9 && iVersionInfo.FileMinorPart == 1)
                {
                    isRmsc910 = true;
                }
            }
            #endregion
            // Checked outside the try, so this 500 exception reaches the caller exactly as built.
            // Its text already ends with the method name and gets no second suffix.
            if (null == lic_string)
                throw new RMSLicenseDecodeException(500, "Error[500]: API called with null value for parameter license_string:VLScgDecodeLicenseExt");
            // Zero passes this check; only negative lengths are rejected with code 500. The length
            // is then passed by reference, so the native call may change the caller's variable.
            if (lic_string_length < 0)
                throw new RMSLicenseDecodeException(500, "Error[500]: API called with null value for parameter lic_string_length:VLScgDecodeLicenseExt");
            // Starts at 0, so the generic catch reports 501 if no native result was obtained.
            UInt32 uiRetval = 0;
            try
            {
                // The license string, output buffer and length go unchanged to every branch; only
                // the structure type that receives the decoded fields differs.
                if (isrmsc820)
                {
                    CodeT823 retVal_tempCode = new CodeT823();
                    uiRetval = LSDecodeAPI.VLScgDecodeLicenseExt(iHandle, AnyLicenseString, lic_string, ref lic_string_length, ref retVal_tempCode);
                    // codep receives the decoded fields even when the decode fails, because the
                    // copy comes before the result check.
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if (isrmsc830)
                {
                    CodeT830 retVal_tempCode = new CodeT830();
                    uiRetval = LSDecodeAPI.VLScgDecodeLicenseExt(iHandle, AnyLicenseString, lic_string, ref lic_string_length, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if (isRmsc840orlower)
                {
                    CodeT840 retVal_tempCode = new CodeT840();
                    uiRetval = LSDecodeAPI.VLScgDecodeLicenseExt(iHandle, AnyLicenseString, lic_string, ref lic_string_length, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if (isRmsc862orhigher)
                {
                    CodeT862 retVal_tempCode = new CodeT862();
                    uiRetval = LSDecodeAPI.VLScgDecodeLicenseExt(iHandle, AnyLicenseString, lic_string, ref lic_string_length, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if (isRmsc900orlower)
                {
                    CodeT900 retVal_tempCode = new CodeT900();
                    uiRetval = LSDecodeAPI.VLScgDecodeLicenseExt(iHandle, AnyLicenseString, lic_string, ref lic_string_length, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else if (isRmsc910)
                {
                    CodeT910 retVal_tempCode = new CodeT910();
                    uiRetval = LSDecodeAPI.VLScgDecodeLicenseExt(iHandle, AnyLicenseString, lic_string, ref lic_string_length, ref retVal_tempCode);
                    CopyCodeT(ref codep, retVal_tempCode);
                }
                else
                {
                    // Fallback for unlisted versions: the caller's codep is passed directly and no
                    // CopyCodeT step follows.
                    uiRetval = LSDecodeAPI.VLScgDecodeLicenseExt(iHandle, AnyLicenseString, lic_string, ref lic_string_length, ref codep);
                }

                // Any nonzero result is treated as an error, and the cached message for the handle
                // is fetched.
                if (uiRetval != 0)
                {
                    // The first catch below appends ":VLScgDecodeLicenseExt" to the fetched
                    // message.
                    throw new RMSLicenseDecodeException(uiRetval, GetErrorMsgString(iHandle));
                }
            }//catch for RMSLicenseException rethrow it
            catch (RMSLicenseDecodeException rmslicexception)
            {
                // Keeps the error code and appends the method name, giving
                // "<message>:VLScgDecodeLicenseExt".
                throw new RMSLicenseDecodeException(rmslicexception.getErrorCode(), rmslicexception.getErrorMessage() + ":VLScgDecodeLicenseExt");
            }
            catch (Exception tempexce)
            {   //For any other exception check retvalue from Decode function first and throw that exception otherwise throw
                //501 exception
                if (uiRetval != 0)
                {
                    // Keeps the native code when it was already nonzero; otherwise the exception
                    // becomes code 501.
                    throw new RMSLicenseDecodeException(uiRetval, tempexce.ToString() + ":VLScgDecodeLicenseExt");
                }
                else
                    throw new RMSLicenseDecodeException(501, tempexce.ToString() + ":VLScgDecodeLicenseExt");
            }
            // Only 0 reaches the caller through the return value.
            return uiRetval;
        }

        /// <summary>
        /// Copies a CodeT823 filled by the native call into CodeT, field by field. Fields not
        /// assigned here, such as structSz, vm_detection, aid, eid, fid, pid, lic_source and the
        /// birth and death hours and minutes, keep whatever codeP held when the caller passed it
        /// in.
        /// </summary>
        private void CopyCodeT(ref CodeT codeP, CodeT823 code823)
        {
            // Each assignment is a plain copy with no explicit conversion, so every CodeT823 field
            // type used here converts implicitly to its CodeT counterpart.
            codeP.additive = code823.additive;
            codeP.birth_day = code823.birth_day;
            codeP.birth_month = code823.birth_month;
            codeP.birth_year = code823.birth_year;
            codeP.capacity = code823.capacity;
            codeP.capacity_flag = code823.capacity_flag;
            codeP.capacity_units = code823.capacity_units;
            codeP.client_locking_crit = code823.client_locking_crit;
            codeP.client_server_lock_mode = code823.client_server_lock_mode;
            codeP.clock_tamper_flag = code823.clock_tamper_flag;
            codeP.code_type = code823.code_type;
            codeP.commuter_max_checkout_days = code823.commuter_max_checkout_days;
            codeP.conversion_time = code823.conversion_time;
            codeP.death_day = code823.death_day;
            codeP.death_month = code823.death_month;
            codeP.death_year = code823.death_year;
            codeP.elan_key_flag = code823.elan_key_flag;
            codeP.feature_name = code823.feature_name;
            codeP.feature_version = code823.feature_version;
            codeP.grace_period_calendar_days = code823.grace_period_calendar_days;
            codeP.grace_period_elapsed_hours = code823.grace_period_elapsed_hours;
            codeP.grace_period_flag = code823.grace_period_flag;
            codeP.holding_crit = code823.holding_crit;
            codeP.isCommuter = code823.isCommuter;
            codeP.isRedundant = code823.isRedundant;
            codeP.key_hold_units = code823.key_hold_units;
            codeP.key_holdtime = code823.key_holdtime;
            codeP.key_life_units = code823.key_life_units;
            codeP.key_lifetime = code823.key_lifetime;
            codeP.key_type = code823.key_type;
            codeP.keys_per_node = code823.keys_per_node;
            codeP.licensing_crit = code823.licensing_crit;
            codeP.licType = code823.licType;
            codeP.local_request_lockcrit_flag = code823.local_request_lockcrit_flag;
            codeP.local_request_lockcrit_float = code823.local_request_lockcrit_float;
            codeP.local_request_lockcrit_min_num = code823.local_request_lockcrit_min_num;
            codeP.local_request_lockcrit_required = code823.local_request_lockcrit_required;
            codeP.log_encrypt_level = code823.log_encrypt_level;
            codeP.majority_rule = code823.majority_rule;
            codeP.meter_value = code823.meter_value;
            codeP.nl_client_lock_info = code823.nl_client_lock_info;
            codeP.num_features = code823.num_features;
            codeP.num_keys = code823.num_keys;
            codeP.num_nl_clients = code823.num_nl_clients;
            codeP.num_secrets = code823.num_secrets;
            codeP.num_servers = code823.num_servers;
            codeP.num_subnets = code823.num_subnets;
            codeP.numeric_type = code823.numeric_type;
            codeP.out_lic_type = code823.out_lic_type;
            codeP.overdraft_flag = code823.overdraft_flag;
            codeP.overdraft_hours = code823.overdraft_hours;
            codeP.overdraft_users = code823.overdraft_users;
            codeP.overdraft_users_isPercent = code823.overdraft_users_isPercent;
            codeP.plain_vendor_info = code823.plain_vendor_info;
            codeP.secrets = code823.secrets;
            codeP.server_lock_info1 = code823.server_lock_info1;
            codeP.server_lock_info2 = code823.server_lock_info2;
            codeP.server_locking_crit1 = code823.server_locking_crit1;
            codeP.server_locking_crit2 = code823.server_locking_crit2;
            codeP.share_limit = code823.share_limit;
            codeP.sharing_crit = code823.sharing_crit;
            // A null source array leaves codeP.site_lic_info untouched. Otherwise a new array of
            // the same length is filled element by element, so codeP gets its own array instead of
            // the temporary's.
            if (null != code823.site_lic_info)
            {
                // The new array's length follows the source. For example, a source of three
                // entries yields a three-entry target, and any previous codeP array is replaced.
                codeP.site_lic_info = new String4[code823.site_lic_info.Length];
                for (int i = 0; i < code823.site_lic_info.Length; ++i)
                {
                    codeP.site_lic_info[i].value = code823.site_lic_info[i].value;
                }
            }
            codeP.soft_limit = code823.soft_limit;
            codeP.standalone_flag = code823.standalone_flag;
            codeP.trial_elapsed_hours = code823.trial_elapsed_hours;
            codeP.trial_execution_count = code823.trial_execution_count;
            codeP.trialDaysCount = code823.trialDaysCount;

                // version_num is the last field copied for this layout; no structSz or
                // vm_detection assignment follows, unlike the overloads for later layouts.
                codeP.use_auth_code = code823.use_auth_code;
                codeP.vendor_code = code823.vendor_code;
                codeP.vendor_info = code823.vendor_info;
            
                codeP.version_num = code823.version_num;
           
           
        }
        /// <summary>
        /// Copies the CodeT830 layout into CodeT. It assigns the same set of fields as the CodeT823
        /// overload, so structSz, vm_detection and the 9.x-only fields of codeP also stay as the
        /// caller left them.
        /// </summary>
        private void CopyCodeT(ref CodeT codeP, CodeT830 codeT)
        {
            codeP.additive = codeT.additive;
            codeP.birth_day = codeT.birth_day;
            codeP.birth_month = codeT.birth_month;
            codeP.birth_year = codeT.birth_year;
            codeP.capacity = codeT.capacity;
            codeP.capacity_flag = codeT.capacity_flag;
            codeP.capacity_units = codeT.capacity_units;
            codeP.client_locking_crit = codeT.client_locking_crit;
            codeP.client_server_lock_mode = codeT.client_server_lock_mode;
            codeP.clock_tamper_flag = codeT.clock_tamper_flag;
            codeP.code_type = codeT.code_type;
            codeP.commuter_max_checkout_days = codeT.commuter_max_checkout_days;
            codeP.conversion_time = codeT.conversion_time;
            codeP.death_day = codeT.death_day;
            codeP.death_month = codeT.death_month;
            codeP.death_year = codeT.death_year;
            codeP.elan_key_flag = codeT.elan_key_flag;
            codeP.feature_name = codeT.feature_name;
            codeP.feature_version = codeT.feature_version;
            codeP.grace_period_calendar_days = codeT.grace_period_calendar_days;
            codeP.grace_period_elapsed_hours = codeT.grace_period_elapsed_hours;
            codeP.grace_period_flag = codeT.grace_period_flag;
            codeP.holding_crit = codeT.holding_crit;
            codeP.isCommuter = codeT.isCommuter;
            codeP.isRedundant = codeT.isRedundant;
            codeP.key_hold_units = codeT.key_hold_units;
            codeP.key_holdtime = codeT.key_holdtime;
            codeP.key_life_units = codeT.key_life_units;
            codeP.key_lifetime = codeT.key_lifetime;
            codeP.key_type = codeT.key_type;
            codeP.keys_per_node = codeT.keys_per_node;
            codeP.licensing_crit = codeT.licensing_crit;
            codeP.licType = codeT.licType;
            codeP.local_request_lockcrit_flag = codeT.local_request_lockcrit_flag;
            codeP.local_request_lockcrit_float = codeT.local_request_lockcrit_float;
            codeP.local_request_lockcrit_min_num = codeT.local_request_lockcrit_min_num;
            codeP.local_request_lockcrit_required = codeT.local_request_lockcrit_required;
            codeP.log_encrypt_level = codeT.log_encrypt_level;
            codeP.majority_rule = codeT.majority_rule;
            codeP.meter_value = codeT.meter_value;
            codeP.nl_client_lock_info = codeT.nl_client_lock_info;
            codeP.num_features = codeT.num_features;
            codeP.num_keys = codeT.num_keys;
            codeP.num_nl_clients = codeT.num_nl_clients;
            codeP.num_secrets = codeT.num_secrets;
            codeP.num_servers = codeT.num_servers;
            codeP.num_subnets = codeT.num_subnets;
            codeP.numeric_type = codeT.numeric_type;
            codeP.out_lic_type = codeT.out_lic_type;
            codeP.overdraft_flag = codeT.overdraft_flag;
            codeP.overdraft_hours = codeT.overdraft_hours;
            codeP.overdraft_users = codeT.overdraft_users;
            codeP.overdraft_users_isPercent = codeT.overdraft_users_isPercent;
            codeP.plain_vendor_info = codeT.plain_vendor_info;
            codeP.secrets = codeT.secrets;
            codeP.server_lock_info1 = codeT.server_lock_info1;
            codeP.server_lock_info2 = codeT.server_lock_info2;
            codeP.server_locking_crit1 = codeT.server_locking_crit1;
            codeP.server_locking_crit2 = codeT.server_locking_crit2;
            codeP.share_limit = codeT.share_limit;
            codeP.sharing_crit = codeT.sharing_crit;
            // Same null rule as in every overload: a null source keeps codeP's existing
            // site_lic_info, and a non-null one is copied into a fresh array.
            if (null != codeT.site_lic_info)
            {
                codeP.site_lic_info = new String4[codeT.site_lic_info.Length];
                for (int i = 0; i < codeT.site_lic_info.Length; ++i)
                {
                    codeP.site_lic_info[i].value = codeT.site_lic_info[i].value;
                }
            }
            codeP.soft_limit = codeT.soft_limit;
            codeP.standalone_flag = codeT.standalone_flag;
            codeP.trial_elapsed_hours = codeT.trial_elapsed_hours;
            codeP.trial_execution_count = codeT.trial_execution_count;
            codeP.trialDaysCount = codeT.trialDaysCount;

            codeP.use_auth_code = codeT.use_auth_code;
            codeP.vendor_code = codeT.vendor_code;
            codeP.vendor_info = codeT.vendor_info;

            // Last assignment for this layout; codeP.structSz is not written on this path.
            codeP.version_num = codeT.version_num;



        }
        /// <summary>
        /// Copies the CodeT840 layout into CodeT. Besides the fields of the 8.2 and 8.3 overloads,
        /// it also writes structSz and vm_detection, and four numeric fields need explicit int
        /// casts.
        /// </summary>
        private void CopyCodeT(ref CodeT codeP, CodeT840 codeT)
        {
            codeP.additive = codeT.additive;
            codeP.birth_day = codeT.birth_day;
            codeP.birth_month = codeT.birth_month;
            codeP.birth_year = codeT.birth_year;
            // The explicit cast shows that CodeT840's capacity type does not convert implicitly to
            // int. A value that does not fit in an int will not come through intact.
            codeP.capacity = (int)codeT.capacity;
            codeP.capacity_flag = codeT.capacity_flag;
            codeP.capacity_units = codeT.capacity_units;
            codeP.client_locking_crit = codeT.client_locking_crit;
            codeP.client_server_lock_mode = codeT.client_server_lock_mode;
            codeP.clock_tamper_flag = codeT.clock_tamper_flag;
            codeP.code_type = codeT.code_type;
            codeP.commuter_max_checkout_days = codeT.commuter_max_checkout_days;
            codeP.conversion_time = codeT.conversion_time;
            codeP.death_day = codeT.death_day;
            codeP.death_month = codeT.death_month;
            codeP.death_year = codeT.death_year;
            codeP.elan_key_flag = codeT.elan_key_flag;
            codeP.feature_name = codeT.feature_name;
            codeP.feature_version = codeT.feature_version;
            codeP.grace_period_calendar_days = codeT.grace_period_calendar_days;
            codeP.grace_period_elapsed_hours = codeT.grace_period_elapsed_hours;
            codeP.grace_period_flag = codeT.grace_period_flag;
            codeP.holding_crit = codeT.holding_crit;
            codeP.isCommuter = codeT.isCommuter;
            codeP.isRedundant = codeT.isRedundant;
            codeP.key_hold_units = codeT.key_hold_units;
            // Same explicit int narrowing as for capacity; key_lifetime and meter_value below are
            // treated the same way.
            codeP.key_holdtime = (int)codeT.key_holdtime;
            codeP.key_life_units = codeT.key_life_units;
            codeP.key_lifetime = (int)codeT.key_lifetime;
            codeP.key_type = codeT.key_type;
            codeP.keys_per_node = codeT.keys_per_node;
            codeP.licensing_crit = codeT.licensing_crit;
            codeP.licType = codeT.licType;
            codeP.local_request_lockcrit_flag = codeT.local_request_lockcrit_flag;
            codeP.local_request_lockcrit_float = codeT.local_request_lockcrit_float;
            codeP.local_request_lockcrit_min_num = codeT.local_request_lockcrit_min_num;
            codeP.local_request_lockcrit_required = codeT.local_request_lockcrit_required;
            codeP.log_encrypt_level = codeT.log_encrypt_level;
            codeP.majority_rule = codeT.majority_rule;
            codeP.meter_value = (int)codeT.meter_value;
            codeP.nl_client_lock_info = codeT.nl_client_lock_info;
            codeP.num_features = codeT.num_features;
            codeP.num_keys = codeT.num_keys;
            codeP.num_nl_clients = codeT.num_nl_clients;
            codeP.num_secrets = codeT.num_secrets;
            codeP.num_servers = codeT.num_servers;
            codeP.num_subnets = codeT.num_subnets;
            codeP.numeric_type = codeT.numeric_type;
            codeP.out_lic_type = codeT.out_lic_type;
            codeP.overdraft_flag = codeT.overdraft_flag;
            codeP.overdraft_hours = codeT.overdraft_hours;
            codeP.overdraft_users = codeT.overdraft_users;
            codeP.overdraft_users_isPercent = codeT.overdraft_users_isPercent;
            codeP.plain_vendor_info = codeT.plain_vendor_info;
            codeP.secrets = codeT.secrets;
            codeP.server_lock_info1 = codeT.server_lock_info1;
            codeP.server_lock_info2 = codeT.server_lock_info2;
            codeP.server_locking_crit1 = codeT.server_locking_crit1;
            codeP.server_locking_crit2 = codeT.server_locking_crit2;
            codeP.share_limit = codeT.share_limit;
            codeP.sharing_crit = codeT.sharing_crit;
            if (null != codeT.site_lic_info)
            {
                codeP.site_lic_info = new String4[codeT.site_lic_info.Length];
                for (int i = 0; i < codeT.site_lic_info.Length; ++i)
                {
                    codeP.site_lic_info[i].value = codeT.site_lic_info[i].value;
                }
            }
            codeP.soft_limit = codeT.soft_limit;
            codeP.standalone_flag = codeT.standalone_flag;
            // structSz takes the value left in the temporary structure after the native call; that
            // structure held default values before the call.
            codeP.structSz = codeT.structSz;
            codeP.trial_elapsed_hours = codeT.trial_elapsed_hours;
            codeP.trial_execution_count = codeT.trial_execution_count;
            codeP.trialDaysCount = codeT.trialDaysCount;

            codeP.use_auth_code = codeT.use_auth_code;
            codeP.vendor_code = codeT.vendor_code;
            codeP.vendor_info = codeT.vendor_info;

            codeP.version_num = codeT.version_num;

            // vm_detection is copied by this overload and by every later one, but not by the
            // CodeT823 and CodeT830 overloads.
            codeP.vm_detection = codeT.vm_detection;


        }
        /// <summary>
        /// Copies the CodeT862 layout into CodeT, assigning the same fields as the CodeT840
        /// overload. Here capacity, key_holdtime, key_lifetime and meter_value need no cast, so
        /// their types already convert implicitly.
        /// </summary>
        private void CopyCodeT(ref CodeT codeP, CodeT862 codeT)
        {
            codeP.additive = codeT.additive;
            codeP.birth_day = codeT.birth_day;
            codeP.birth_month = codeT.birth_month;
            codeP.birth_year = codeT.birth_year;
            codeP.capacity = codeT.capacity;
            codeP.capacity_flag = codeT.capacity_flag;
            codeP.capacity_units = codeT.capacity_units;
            codeP.client_locking_crit = codeT.client_locking_crit;
            codeP.client_server_lock_mode = codeT.client_server_lock_mode;
            codeP.clock_tamper_flag = codeT.clock_tamper_flag;
            codeP.code_type = codeT.code_type;
            codeP.commuter_max_checkout_days = codeT.commuter_max_checkout_days;
            codeP.conversion_time = codeT.conversion_time;
            codeP.death_day = codeT.death_day;
            codeP.death_month = codeT.death_month;
            codeP.death_year = codeT.death_year;
            codeP.elan_key_flag = codeT.elan_key_flag;
            codeP.feature_name = codeT.feature_name;
            codeP.feature_version = codeT.feature_version;
            codeP.grace_period_calendar_days = codeT.grace_period_calendar_days;
            codeP.grace_period_elapsed_hours = codeT.grace_period_elapsed_hours;
            codeP.grace_period_flag = codeT.grace_period_flag;
            codeP.holding_crit = codeT.holding_crit;
            codeP.isCommuter = codeT.isCommuter;
            codeP.isRedundant = codeT.isRedundant;
            codeP.key_hold_units = codeT.key_hold_units;
            codeP.key_holdtime = codeT.key_holdtime;
            codeP.key_life_units = codeT.key_life_units;
            codeP.key_lifetime = codeT.key_lifetime;
            codeP.key_type = codeT.key_type;
            codeP.keys_per_node = codeT.keys_per_node;
            codeP.licensing_crit = codeT.licensing_crit;
            codeP.licType = codeT.licType;
            codeP.local_request_lockcrit_flag = codeT.local_request_lockcrit_flag;
            codeP.local_request_lockcrit_float = codeT.local_request_lockcrit_float;
            codeP.local_request_lockcrit_min_num = codeT.local_request_lockcrit_min_num;
            codeP.local_request_lockcrit_required = codeT.local_request_lockcrit_required;
            codeP.log_encrypt_level = codeT.log_encrypt_level;
            codeP.majority_rule = codeT.majority_rule;
            codeP.meter_value = codeT.meter_value;
            codeP.nl_client_lock_info = codeT.nl_client_lock_info;
            codeP.num_features = codeT.num_features;
            codeP.num_keys = codeT.num_keys;
            codeP.num_nl_clients = codeT.num_nl_clients;
            codeP.num_secrets = codeT.num_secrets;
            codeP.num_servers = codeT.num_servers;
            codeP.num_subnets = codeT.num_subnets;
            codeP.numeric_type = codeT.numeric_type;
            codeP.out_lic_type = codeT.out_lic_type;
            codeP.overdraft_flag = codeT.overdraft_flag;
            codeP.overdraft_hours = codeT.overdraft_hours;
            codeP.overdraft_users = codeT.overdraft_users;
            codeP.overdraft_users_isPercent = codeT.overdraft_users_isPercent;
            codeP.plain_vendor_info = codeT.plain_vendor_info;
            codeP.secrets = codeT.secrets;
            codeP.server_lock_info1 = codeT.server_lock_info1;
            codeP.server_lock_info2 = codeT.server_lock_info2;
            codeP.server_locking_crit1 = codeT.server_locking_crit1;
            codeP.server_locking_crit2 = codeT.server_locking_crit2;
            codeP.share_limit = codeT.share_limit;
            codeP.sharing_crit = codeT.sharing_crit;
            if (null != codeT.site_lic_info)
            {
                codeP.site_lic_info = new String4[codeT.site_lic_info.Length];
                for (int i = 0; i < codeT.site_lic_info.Length; ++i)
                {
                    codeP.site_lic_info[i].value = codeT.site_lic_info[i].value;
                }
            }
            codeP.soft_limit = codeT.soft_limit;
            codeP.standalone_flag = codeT.standalone_flag;
            // structSz and vm_detection are written on this path, as for CodeT840.
            codeP.structSz = codeT.structSz;
            codeP.trial_elapsed_hours = codeT.trial_elapsed_hours;
            codeP.trial_execution_count = codeT.trial_execution_count;
            codeP.trialDaysCount = codeT.trialDaysCount;

            codeP.use_auth_code = codeT.use_auth_code;
            codeP.vendor_code = codeT.vendor_code;
            codeP.vendor_info = codeT.vendor_info;

            codeP.version_num = codeT.version_num;

            codeP.vm_detection = codeT.vm_detection;


        }
        /// <summary>
        /// Copies the CodeT900 layout into CodeT. Compared with the 8.x overloads, it also writes
        /// aid, eid, fid, pid, lic_source, cloud_usage_flag, vendor_secret_blob, and the hour and
        /// minute parts of the birth and death times.
        /// </summary>
        private void CopyCodeT(ref CodeT codeP, CodeT900 codeT)
        {
            codeP.additive = codeT.additive;
            codeP.aid = codeT.aid;
            codeP.birth_day = codeT.birth_day;
            // With hours and minutes, codeP's birth time is filled down to the minute. On 8.x
            // paths these fields keep the caller's values.
            codeP.birth_hours = codeT.birth_hours;
            codeP.birth_minutes = codeT.birth_minutes;
            codeP.birth_month = codeT.birth_month;
            codeP.birth_year = codeT.birth_year;
            codeP.capacity = codeT.capacity;
            codeP.capacity_flag = codeT.capacity_flag;
            codeP.capacity_units = codeT.capacity_units;
            codeP.client_locking_crit = codeT.client_locking_crit;
            codeP.client_server_lock_mode = codeT.client_server_lock_mode;
            codeP.clock_tamper_flag = codeT.clock_tamper_flag;
            codeP.cloud_usage_flag = codeT.cloud_usage_flag;
            codeP.code_type = codeT.code_type;
            codeP.commuter_max_checkout_days = codeT.commuter_max_checkout_days;
            codeP.conversion_time = codeT.conversion_time;
            codeP.death_day = codeT.death_day;
            codeP.death_hours = codeT.death_hours;
            codeP.death_minutes = codeT.death_minutes;
            codeP.death_month = codeT.death_month;
            codeP.death_year = codeT.death_year;
            codeP.eid = codeT.eid;
            codeP.elan_key_flag = codeT.elan_key_flag;
            codeP.feature_name = codeT.feature_name;
            codeP.feature_version = codeT.feature_version;
            codeP.fid = codeT.fid;
            codeP.grace_period_calendar_days = codeT.grace_period_calendar_days;
            codeP.grace_period_elapsed_hours = codeT.grace_period_elapsed_hours;
            codeP.grace_period_flag = codeT.grace_period_flag;
            codeP.holding_crit = codeT.holding_crit;
            codeP.isCommuter = codeT.isCommuter;
            codeP.isRedundant = codeT.isRedundant;
            codeP.key_hold_units = codeT.key_hold_units;
            codeP.key_holdtime = codeT.key_holdtime;
            codeP.key_life_units = codeT.key_life_units;
            codeP.key_lifetime = codeT.key_lifetime;
            codeP.key_type = codeT.key_type;
            codeP.keys_per_node = codeT.keys_per_node;
            codeP.lic_source = codeT.lic_source;
            codeP.licensing_crit = codeT.licensing_crit;
            codeP.licType = codeT.licType;
            codeP.local_request_lockcrit_flag = codeT.local_request_lockcrit_flag;
            codeP.local_request_lockcrit_float = codeT.local_request_lockcrit_float;
            codeP.local_request_lockcrit_min_num = codeT.local_request_lockcrit_min_num;
            codeP.local_request_lockcrit_required = codeT.local_request_lockcrit_required;
            codeP.log_encrypt_level = codeT.log_encrypt_level;
            codeP.majority_rule = codeT.majority_rule;
            codeP.meter_value = codeT.meter_value;
            codeP.nl_client_lock_info = codeT.nl_client_lock_info;
            codeP.num_features = codeT.num_features;
            codeP.num_keys = codeT.num_keys;
            codeP.num_nl_clients = codeT.num_nl_clients;
            codeP.num_secrets = codeT.num_secrets;
            codeP.num_servers = codeT.num_servers;
            codeP.num_subnets = codeT.num_subnets;
            codeP.numeric_type = codeT.numeric_type;
            codeP.out_lic_type = codeT.out_lic_type;
            codeP.overdraft_flag = codeT.overdraft_flag;
            codeP.overdraft_hours = codeT.overdraft_hours;
            codeP.overdraft_users = codeT.overdraft_users;
            codeP.overdraft_users_isPercent = codeT.overdraft_users_isPercent;
            codeP.pid = codeT.pid;
            codeP.plain_vendor_info = codeT.plain_vendor_info;
            codeP.secrets = codeT.secrets;
            codeP.server_lock_info1 = codeT.server_lock_info1;
            codeP.server_lock_info2 = codeT.server_lock_info2;
            codeP.server_locking_crit1 = codeT.server_locking_crit1;
            codeP.server_locking_crit2 = codeT.server_locking_crit2;
            codeP.share_limit = codeT.share_limit;
            codeP.sharing_crit = codeT.sharing_crit;
            if (null != codeT.site_lic_info)
            {
                codeP.site_lic_info = new String4[codeT.site_lic_info.Length];
                for (int i = 0; i < codeT.site_lic_info.Length; ++i)
                {
                    codeP.site_lic_info[i].value = codeT.site_lic_info[i].value;
                }
            }
            codeP.soft_limit = codeT.soft_limit;
            codeP.standalone_flag = codeT.standalone_flag;
            codeP.structSz = codeT.structSz;
            codeP.trial_elapsed_hours = codeT.trial_elapsed_hours;
            codeP.trial_execution_count = codeT.trial_execution_count;
            codeP.trialDaysCount = codeT.trialDaysCount;

            codeP.use_auth_code = codeT.use_auth_code;
            codeP.vendor_code = codeT.vendor_code;
            codeP.vendor_info = codeT.vendor_info;
            // vendor_secret_blob is written only by this overload and the CodeT910 one.
            codeP.vendor_secret_blob = codeT.vendor_secret_blob;
            codeP.version_num = codeT.version_num;

            codeP.vm_detection = codeT.vm_detection;


        }

        /// <summary>
        /// Copies the CodeT910 layout into CodeT: every field of the CodeT900 overload, plus
        /// activation_birth_time and activation_expiry_time, which no other path sets.
        /// </summary>
        private void CopyCodeT(ref CodeT codeP, CodeT910 codeT)
        {
            // The activation times are assigned first, with no conversion; on all other version
            // paths codeP's activation fields are left untouched.
            codeP.activation_birth_time = codeT.activation_birth_time;
            codeP.activation_expiry_time = codeT.activation_expiry_time;
            codeP.additive = codeT.additive;
            codeP.aid = codeT.aid;
            codeP.birth_day = codeT.birth_day;
            codeP.birth_hours = codeT.birth_hours;
            codeP.birth_minutes = codeT.birth_minutes;
            codeP.birth_month = codeT.birth_month;
            codeP.birth_year = codeT.birth_year;
            codeP.capacity = codeT.capacity;
            codeP.capacity_flag = codeT.capacity_flag;
            codeP.capacity_units = codeT.capacity_units;
            codeP.client_locking_crit = codeT.client_locking_crit;
            codeP.client_server_lock_mode = codeT.client_server_lock_mode;
            codeP.clock_tamper_flag = codeT.clock_tamper_flag;
            codeP.cloud_usage_flag = codeT.cloud_usage_flag;
            codeP.code_type = codeT.code_type;
            codeP.commuter_max_checkout_days = codeT.commuter_max_checkout_days;
            codeP.conversion_time = codeT.conversion_time;
            codeP.death_day = codeT.death_day;
            codeP.death_hours = codeT.death_hours;
            codeP.death_minutes = codeT.death_minutes;
            codeP.death_month = codeT.death_month;
            codeP.death_year = codeT.death_year;
            codeP.eid = codeT.eid;
            codeP.elan_key_flag = codeT.elan_key_flag;
            codeP.feature_name = codeT.feature_name;
            codeP.feature_version = codeT.feature_version;
            codeP.fid = codeT.fid;
            codeP.grace_period_calendar_days = codeT.grace_period_calendar_days;
            codeP.grace_period_elapsed_hours = codeT.grace_period_elapsed_hours;
            codeP.grace_period_flag = codeT.grace_period_flag;
            codeP.holding_crit = codeT.holding_crit;
            codeP.isCommuter = codeT.isCommuter;
            codeP.isRedundant = codeT.isRedundant;
            codeP.key_hold_units = codeT.key_hold_units;
            codeP.key_holdtime = codeT.key_holdtime;
            codeP.key_life_units = codeT.key_life_units;
            codeP.key_lifetime = codeT.key_lifetime;
            codeP.key_type = codeT.key_type;
            codeP.keys_per_node = codeT.keys_per_node;
            codeP.lic_source = codeT.lic_source;
            codeP.licensing_crit = codeT.licensing_crit;
            codeP.licType = codeT.licType;
            codeP.local_request_lockcrit_flag = codeT.local_request_lockcrit_flag;
            codeP.local_request_lockcrit_float = codeT.local_request_lockcrit_float;
            codeP.local_request_lockcrit_min_num = codeT.local_request_lockcrit_min_num;
            codeP.local_request_lockcrit_required = codeT.local_request_lockcrit_required;
            codeP.log_encrypt_level = codeT.log_encrypt_level;
            codeP.majority_rule = codeT.majority_rule;
            codeP.meter_value = codeT.meter_value;
            codeP.nl_client_lock_info = codeT.nl_client_lock_info;
            codeP.num_features = codeT.num_features;
            codeP.num_keys = codeT.num_keys;
            codeP.num_nl_clients = codeT.num_nl_clients;
            codeP.num_secrets = codeT.num_secrets;
            codeP.num_servers = codeT.num_servers;
            codeP.num_subnets = codeT.num_subnets;
            codeP.numeric_type = codeT.numeric_type;
            codeP.out_lic_type = codeT.out_lic_type;
            codeP.overdraft_flag = codeT.overdraft_flag;
            codeP.overdraft_hours = codeT.overdraft_hours;
            codeP.overdraft_users = codeT.overdraft_users;
            codeP.overdraft_users_isPercent = codeT.overdraft_users_isPercent;
            codeP.pid = codeT.pid;
            codeP.plain_vendor_info = codeT.plain_vendor_info;
            codeP.secrets = codeT.secrets;
            codeP.server_lock_info1 = codeT.server_lock_info1;
            codeP.server_lock_info2 = codeT.server_lock_info2;
            codeP.server_locking_crit1 = codeT.server_locking_crit1;
            codeP.server_locking_crit2 = codeT.server_locking_crit2;
            codeP.share_limit = codeT.share_limit;
            codeP.sharing_crit = codeT.sharing_crit;
            if (null != codeT.site_lic_info)
            {
                codeP.site_lic_info = new String4[codeT.site_lic_info.Length];
                for (int i = 0; i < codeT.site_lic_info.Length; ++i)
                {
                    codeP.site_lic_info[i].value = codeT.site_lic_info[i].value;
                }
            }
            codeP.soft_limit = codeT.soft_limit;
            codeP.standalone_flag = codeT.standalone_flag;
            codeP.structSz = codeT.structSz;
            codeP.trial_elapsed_hours = codeT.trial_elapsed_hours;
            codeP.trial_execution_count = codeT.trial_execution_count;
            codeP.trialDaysCount = codeT.trialDaysCount;

            codeP.use_auth_code = codeT.use_auth_code;
            codeP.vendor_code = codeT.vendor_code;
            codeP.vendor_info = codeT.vendor_info;
            codeP.vendor_secret_blob = codeT.vendor_secret_blob;
            codeP.version_num = codeT.version_num;

            codeP.vm_detection = codeT.vm_detection;


        }

        /// <summary>
        /// Retrieves error messages that are based on the last error generated on the current thread and caches them as per the input
        /// handle.
        /// A call to VLScgGetErrorMessage returns the error message corresponding to the most recent API call
        /// for that handle that returned an error code.
        ///
        /// Call this function consecutively to return all the cached error messages.
        /// </summary>
        ///
        /// <param name="iHandle">The handle corresponding to the License Decoding session.
        /// This handle was initialized using VLScgInitialize. </param>
        /// <param name="MsgBuffer"> Caches the error message as per the input handle. </param>
        /// <param name="size"> The size of the MsgBuffer</param>
        ///
        /// <retval value = 0 > VLS_PM_SUCCESS </retval>
        /// <retval value = other than zero > all error codes</retval>
        public UInt32 VLScgGetErrorMessage(Int32 iHandle, StringBuilder MsgBuffer, Int32 size)
        {
            // Checked before the try, so this 500 exception reaches the caller as built, with the
            // method name appearing once.
            if (null == MsgBuffer)
                throw new RMSLicenseDecodeException(500, "Error[500]: API called with null value for parameter buffer:VLScgGetErrorMessage");

            UInt32 uiRetVal = 0;
            try
            {
                // size is passed as given, independently of MsgBuffer's capacity;
                // GetErrorMsgString passes 1024 for both.
                uiRetVal = LSDecodeAPI.VLScgGetErrorMessage(iHandle, MsgBuffer, size);
                if (uiRetVal != 0)
                {
                    // The message is empty because fetching it through GetErrorMsgString would
                    // call this method again. The resulting exception text is
                    // ":VLScgGetErrorMessage".
                    throw new RMSLicenseDecodeException(uiRetVal, "");
                }
            }//catch for RMSLicenseException rethrow it
            catch (RMSLicenseDecodeException rmslicexception)
            {
                throw new RMSLicenseDecodeException(rmslicexception.getErrorCode(), rmslicexception.getErrorMessage() + ":VLScgGetErrorMessage");
            }
            catch (Exception tempexce)
            {   //For any other exception check retvalue from Decode function first and throw that exception otherwise throw
                //501 exception
                if (uiRetVal != 0)
                {
                    throw new RMSLicenseDecodeException(uiRetVal, tempexce.ToString() + ":VLScgGetErrorMessage");
                }
                else
                    throw new RMSLicenseDecodeException(501, tempexce.ToString() + ":VLScgGetErrorMessage");
            }
            // Reached only when the library returned 0 and MsgBuffer holds its message.
            return uiRetVal;
        }

        /// <summary>
        /// Used by the handle-based wrappers after a nonzero native result. It returns the text the
        /// library wrote into a 1024-capacity builder, or an empty string if nothing was written. A
        /// lookup failure surfaces as an exception in place of the original error.
        /// </summary>
        private string GetErrorMsgString(int handle)
        {
            // The capacity and the size passed below must stay equal, so the library is never told
            // a buffer is larger than the builder allows.
            StringBuilder sbMessage = new StringBuilder(1024);
            try
            {
                // The return value is ignored because a failure arrives as an exception and
                // success is always 0.
                VLScgGetErrorMessage(handle, sbMessage, 1024);

            }
            catch (RMSLicenseDecodeException excep)
            {
                // Rethrown to the calling wrapper, whose first catch appends its own name, giving
                // for example ":VLScgGetErrorMessage:VLScgReset".
                throw excep;
            }
            return sbMessage.ToString();
        }

        /// <summary>
        /// Decodes the license revocation ticket for the input license revocation ticket string using input
        /// secret key and returns the field values in the VLSrevocationTicketInfoT structure.
        /// </summary>
        /// <param name="RevocationTicketBuffer">The revocation ticket Buffer.</param>
        /// <param name="SecretKey">The license revocation secret key.</param>
        /// <param name="RevocationTicket">The license revocation ticket information</param>
        /// <retval value = 0 > VLS_PM_SUCCESS </retval>
        /// <retval value = other_than_zero > all error codes</retval>
        public UInt32 VLScgDecodeLicenseRevocationTicket(String RevocationTicketBuffer, Int32 RevocationTicketBufferSz, String SecretKey, Int32 SecretKeyLength, ref VLSrevocationTicketInfoT RevocationTicket)
        {
            // No handle is involved, so a failure carries only the error code and the method name,
            // not a library message.
            UInt32 uiRetVal = 0;

            try
            {
                // The ticket and the secret key go to the library with the lengths the caller
                // supplies; nothing here compares those lengths with the strings themselves.
                uiRetVal = LSDecodeAPI.VLScgDecodeLicenseRevocationTicket(RevocationTicketBuffer, RevocationTicketBufferSz, SecretKey, SecretKeyLength, ref RevocationTicket);
                if (uiRetVal != 0)
                {
                    // An empty message is used; the catch below turns it into
                    // ":VLScgDecodeLicenseRevocationTicket".
                    throw new RMSLicenseDecodeException(uiRetVal, "");
                }
            }//catch for RMSLicenseException rethrow it
            catch (RMSLicenseDecodeException rmslicexception)
            {
                // Keeps the library's code and appends the method name.
                throw new RMSLicenseDecodeException(rmslicexception.getErrorCode(), rmslicexception.getErrorMessage() + ":VLScgDecodeLicenseRevocationTicket");
            }
            catch (Exception tempexce)
            {   //For any other exception check retvalue from Decode function first and throw that exception otherwise throw
                //501 exception
                if (uiRetVal != 0)
                {
                    throw new RMSLicenseDecodeException(uiRetVal, tempexce.ToString() + ":VLScgDecodeLicenseRevocationTicket");
                }
                else
                    throw new RMSLicenseDecodeException(501, tempexce.ToString() + ":VLScgDecodeLicenseRevocationTicket");
            }
            // Only 0 can be returned; RevocationTicket then holds the decoded fields.
            return uiRetVal;
        }
        /// <summary>
        /// Decodes a revocation ticket in either the older string form or the newer byte-buffer
        /// form, filling license_revocation_ticket_old or revocation_ticket. Like the non-Ext
        /// version, it needs no handle and reports failures with empty library messages.
        /// </summary>
        public UInt32 VLScgDecodeLicenseRevocationTicketExt(string license_revocation_ticket_buffer_old, Int32 license_revocation_ticket_buffer_old_size, byte[] revocation_ticket_buffer, UInt32 revocation_ticket_buffer_size, string secret_key, Int32 secret_key_length, ref VLSrevocationTicketInfoT license_revocation_ticket_old, ref VRT_REVOKE_TICKET_INFO revocation_ticket)
        {
            // Holds the result of the most recent native call, which is the only one the code
            // checks.
            UInt32 uiRetVal = 0;
            try
            {
                // Both values start at 0 and are passed by reference for the native call to write.
                // varHeaderSize is not read again after the calls.
                UInt32 varHeaderSize = 0;
                UInt32 iRevTicketBufferSzUsed = 0;
                // Without a byte buffer, a single native call is made with a null buffer and the
                // given size.
                if (revocation_ticket_buffer == null)
                {
                    // Output arrives through the two ref structures; iRevTicketBufferSzUsed is not
                    // used on this path.
                    uiRetVal = LSDecodeAPI.VLScgDecodeLicenseRevocationTicketExt(license_revocation_ticket_buffer_old, license_revocation_ticket_buffer_old_size, revocation_ticket_buffer, revocation_ticket_buffer_size, secret_key, secret_key_length, ref license_revocation_ticket_old, ref revocation_ticket, ref iRevTicketBufferSzUsed, ref varHeaderSize);
                    
                }
                else
                {
                    // With a byte buffer, the first call is used to obtain iRevTicketBufferSzUsed.
                    // Its own result code is overwritten by the second call and never checked.
                    uiRetVal = LSDecodeAPI.VLScgDecodeLicenseRevocationTicketExt(license_revocation_ticket_buffer_old, license_revocation_ticket_buffer_old_size, revocation_ticket_buffer, revocation_ticket_buffer_size, secret_key, secret_key_length, ref license_revocation_ticket_old, ref revocation_ticket, ref iRevTicketBufferSzUsed, ref varHeaderSize);
                    // The size reported by the first call is stored in
                    // revocation_ticket.struct_size before the second call. For example, if the
                    // first call reports 512, the second call runs with struct_size 512.
                    revocation_ticket.struct_size = iRevTicketBufferSzUsed;
                    // Identical arguments to the first call except for the updated struct_size;
                    // this result decides success.
                    uiRetVal = LSDecodeAPI.VLScgDecodeLicenseRevocationTicketExt(license_revocation_ticket_buffer_old, license_revocation_ticket_buffer_old_size, revocation_ticket_buffer, revocation_ticket_buffer_size, secret_key, secret_key_length, ref license_revocation_ticket_old, ref revocation_ticket, ref iRevTicketBufferSzUsed, ref varHeaderSize);
                }
                
                // Only the last native result is tested; any nonzero value becomes an exception
                // with an empty message.
                if (uiRetVal != 0)
                {
                    throw new RMSLicenseDecodeException(uiRetVal, "");
                }
            }//catch for RMSLicenseException rethrow it
            catch (RMSLicenseDecodeException rmslicexception)
            {
                // Appends ":VLScgDecodeLicenseRevocationTicketExt" and keeps the error code.
                throw new RMSLicenseDecodeException(rmslicexception.getErrorCode(), rmslicexception.getErrorMessage() + ":VLScgDecodeLicenseRevocationTicketExt");
            }
            catch (Exception tempexce)
            {   //For any other exception check retvalue from Decode function first and throw that exception otherwise throw
                //501 exception
                if (uiRetVal != 0)
                {
                    // Keeps the last native code when it was nonzero; otherwise the exception
                    // becomes code 501.
                    throw new RMSLicenseDecodeException(uiRetVal, tempexce.ToString() + ":VLScgDecodeLicenseRevocationTicketExt");
                }
                else
                    throw new RMSLicenseDecodeException(501, tempexce.ToString() + ":VLScgDecodeLicenseRevocationTicketExt");
            }
            // Only 0 reaches the caller here; revocation_ticket then holds whatever the final
            // native call wrote.
            return uiRetVal;
        }
    }
}
