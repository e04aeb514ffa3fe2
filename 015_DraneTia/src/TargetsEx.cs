/*
 * Extends library file names with checks against the Targets enumeration. Is compares a name
 * case-insensitively with the file tied to one enum value, or with several files for the group
 * values, and IsIn builds on it. Accept consults ConnectorDrareNoSettings.ConfigParameters to find
 * which parameters a library takes. UsesSignals tests its own hard-coded set of libraries.
 */
using System;
using System.Linq;

namespace DraneTia
{
    static class TargetsEx
    {
        /// <summary>
        /// Matching is exact apart from letter case, so "drareno.ftp.dll" satisfies Targets.Ftp,
        /// while a full path or a name without the .dll extension does not. Calling it on a null
        /// string throws because s.Equals is an instance call.
        /// </summary>
        public static bool Is(this string s, Targets target)
        {
            switch (target)
            {
                case Targets.ActaNova:
                    return s.Equals("DrareNo.Actanova.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Box:
                    return s.Equals("DrareNo.Box.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Cmis:
                    return s.Equals("DrareNo.CMIS.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.ContentServer:
                    return s.Equals("DrareNo.ContentServer.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Cosmos:
                    return s.Equals("DrareNo.Cosmos.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.DocFinity:
                    return s.Equals("DrareNo.DocFinity.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Dropbox:
                    return s.Equals("DrareNo.Dropbox.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.EasyDocuments:
                    return s.Equals("DrareNo.EasyDocuments.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Email:
                    return s.Equals("DrareNo.Email.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Evernote:
                    return s.Equals("DrareNo.Evernote.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.FileNet:
                    return s.Equals("DrareNo.FileNet.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Ftp:
                    return s.Equals("DrareNo.FTP.dll", StringComparison.InvariantCultureIgnoreCase);
                // Several enum values check differently named files. GoogleDrive tests the
                // GoogleDocs library, OneDrive tests the SkyDrive library, IManage tests the
                // Worksite library, and the Brarozo values test the IRIS libraries. These stems
                // are the same ones TargetSelection renames for display.
                case Targets.GoogleDrive:
                    return s.Equals("DrareNo.GoogleDocs.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.BrarozoDocumentServer:
                    return s.Equals("DrareNo.IRISDocumentServer.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.TorroVan:
                    return s.Equals("DrareNo.TorroVan.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.TorroVan10:
                    return s.Equals("DrareNo.TorroVan10.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.LanvaLio:
                    return s.Equals("DrareNo.LanvaLio.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.BrarozoXtract:
                    return s.Equals("DrareNo.IRISXtract.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Laserfiche:
                    return s.Equals("DrareNo.Laserfiche.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Mfiles:
                    return s.Equals("DrareNo.MFiles.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Odbc:
                    return s.Equals("DrareNo.ODBC.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.OneDrive:
                    return s.Equals("DrareNo.SkyDrive.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.QuickBooks:
                    return s.Equals("DrareNo.QuickBooks.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Sap:
                    return s.Equals("DrareNo.SAP.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.SharePoint:
                    return s.Equals("DrareNo.SharePoint.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.SharePoint365:
                    return s.Equals("DrareNo.SharePoint365.dll", StringComparison.InvariantCultureIgnoreCase);
                // A group target that matches either SharePoint library. For example,
                // "drareno.sharepoint365.dll" is true for SharePoint365, AnySharePoint and
                // AnyCloud.
                case Targets.AnySharePoint:
                    return s.Equals("DrareNo.SharePoint.dll", StringComparison.InvariantCultureIgnoreCase)
                        || s.Equals("DrareNo.SharePoint365.dll", StringComparison.InvariantCultureIgnoreCase);
                // Because the comparison ignores case, this matches the lower-case name that
                // SettingsTherefore writes into Settings.Target.
                case Targets.Therefore:
                    return s.Equals("DrareNo.Therefore.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.Toolbox:
                    return s.Equals("DrareNo.Toolbox.dll", StringComparison.InvariantCultureIgnoreCase);
                case Targets.IManage:
                    return s.Equals("DrareNo.Worksite.dll", StringComparison.InvariantCultureIgnoreCase);
                // A group target covering the cloud libraries, including LanvaLio and
                // SharePoint365. Keep it in step with the single cases above.
                case Targets.AnyCloud:
                    return s.Equals("DrareNo.Box.dll", StringComparison.InvariantCultureIgnoreCase)
                        || s.Equals("DrareNo.Dropbox.dll", StringComparison.InvariantCultureIgnoreCase)
                        || s.Equals("DrareNo.Evernote.dll", StringComparison.InvariantCultureIgnoreCase)
                        || s.Equals("DrareNo.GoogleDocs.dll", StringComparison.InvariantCultureIgnoreCase)
                        || s.Equals("DrareNo.LanvaLio.dll", StringComparison.InvariantCultureIgnoreCase)
                        || s.Equals("DrareNo.SkyDrive.dll", StringComparison.InvariantCultureIgnoreCase)
                        || s.Equals("DrareNo.SharePoint365.dll", StringComparison.InvariantCultureIgnoreCase);

                // Any enum value without a case, such as an integer cast to Targets, throws
                // ArgumentOutOfRangeException instead of returning false. A new enum member
                // therefore needs its own case here.
                default:
                    throw new ArgumentOutOfRangeException("target", target, null);
            }
        }

        /// <summary>
        /// Returns true as soon as one listed target matches, checking them in order, and an empty
        /// list gives false. An unhandled enum value in the list throws only if no earlier target
        /// matched.
        /// </summary>
        public static bool IsIn(this string s, params Targets[] targets)
        {
            return targets.Any(t => s.Is(t));
        }

        /// <summary>
        /// Looks up the lower-cased file name in ConfigParameters and then asks that entry whether
        /// it contains parameter. A library without an entry accepts nothing.
        /// </summary>
        public static bool Accept(this string s, string parameter)
        {
            // The lookup uses lower-case names, so "DrareNo.FTP.dll" is looked up as
            // "drareno.ftp.dll". The key is tested first, so the indexer is reached only for a key
            // that is present.
            var key = s.ToLower();
            return ConnectorDrareNoSettings.ConfigParameters.ContainsKey(key)
                && ConnectorDrareNoSettings.ConfigParameters[key].Contains(parameter);
        }

        /// <summary>
        /// Tests a fixed list of eight library names that is separate from Is and the Targets
        /// enumeration. Adding a library that uses signals means editing this list as well.
        /// </summary>
        public static bool UsesSignals(this string s)
        {
            return s.Equals("DrareNo.DocFinity.dll", StringComparison.InvariantCultureIgnoreCase)
                || s.Equals("DrareNo.Email.dll", StringComparison.InvariantCultureIgnoreCase)
                || s.Equals("DrareNo.IRISDocumentServer.dll", StringComparison.InvariantCultureIgnoreCase)
                || s.Equals("DrareNo.TorroVan.dll", StringComparison.InvariantCultureIgnoreCase)
                || s.Equals("DrareNo.TorroVan10.dll", StringComparison.InvariantCultureIgnoreCase)
                || s.Equals("DrareNo.LanvaLio.dll", StringComparison.InvariantCultureIgnoreCase)
                || s.Equals("DrareNo.IRISXtract.dll", StringComparison.InvariantCultureIgnoreCase)
                || s.Equals("DrareNo.Toolbox.dll", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
