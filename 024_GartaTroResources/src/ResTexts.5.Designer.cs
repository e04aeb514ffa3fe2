namespace GartaTro.Resources {
    using System;
    
    
    /// <summary>
    ///   Klasse für stark typisierte Ressourcensuche usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class ResTexts {
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailCC ähnelt.
        /// </summary>
        internal static string VariableMailCC {
            get {
                return ResourceManager.GetString("VariableMailCC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailCCNames ähnelt.
        /// </summary>
        internal static string VariableMailCCNames {
            get {
                return ResourceManager.GetString("VariableMailCCNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailDate ähnelt.
        /// </summary>
        internal static string VariableMailDate {
            get {
                return ResourceManager.GetString("VariableMailDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailFrom ähnelt.
        /// </summary>
        internal static string VariableMailFrom {
            get {
                return ResourceManager.GetString("VariableMailFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailFromNames ähnelt.
        /// </summary>
        internal static string VariableMailFromNames {
            get {
                return ResourceManager.GetString("VariableMailFromNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailName ähnelt.
        /// </summary>
        internal static string VariableMailName {
            get {
                return ResourceManager.GetString("VariableMailName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailPageIndex ähnelt.
        /// </summary>
        internal static string VariableMailPageIndex {
            get {
                return ResourceManager.GetString("VariableMailPageIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailPath ähnelt.
        /// </summary>
        internal static string VariableMailPath {
            get {
                return ResourceManager.GetString("VariableMailPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailReceived ähnelt.
        /// </summary>
        internal static string VariableMailReceived {
            get {
                return ResourceManager.GetString("VariableMailReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailReplyTo ähnelt.
        /// </summary>
        internal static string VariableMailReplyTo {
            get {
                return ResourceManager.GetString("VariableMailReplyTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailReplyToNames ähnelt.
        /// </summary>
        internal static string VariableMailReplyToNames {
            get {
                return ResourceManager.GetString("VariableMailReplyToNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailSubject ähnelt.
        /// </summary>
        internal static string VariableMailSubject {
            get {
                return ResourceManager.GetString("VariableMailSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailTo ähnelt.
        /// </summary>
        internal static string VariableMailTo {
            get {
                return ResourceManager.GetString("VariableMailTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableMailToNames ähnelt.
        /// </summary>
        internal static string VariableMailToNames {
            get {
                return ResourceManager.GetString("VariableMailToNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableOutputName ähnelt.
        /// </summary>
        internal static string VariableOutputName {
            get {
                return ResourceManager.GetString("VariableOutputName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableOutputType ähnelt.
        /// </summary>
        internal static string VariableOutputType {
            get {
                return ResourceManager.GetString("VariableOutputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariablePageCount ähnelt.
        /// </summary>
        internal static string VariablePageCount {
            get {
                return ResourceManager.GetString("VariablePageCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariablePageCountAttached ähnelt.
        /// </summary>
        internal static string VariablePageCountAttached {
            get {
                return ResourceManager.GetString("VariablePageCountAttached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariablePageCountExported ähnelt.
        /// </summary>
        internal static string VariablePageCountExported {
            get {
                return ResourceManager.GetString("VariablePageCountExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariablePageIndex ähnelt.
        /// </summary>
        internal static string VariablePageIndex {
            get {
                return ResourceManager.GetString("VariablePageIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariablePageIsAttached ähnelt.
        /// </summary>
        internal static string VariablePageIsAttached {
            get {
                return ResourceManager.GetString("VariablePageIsAttached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariablePageIsBlank ähnelt.
        /// </summary>
        internal static string VariablePageIsBlank {
            get {
                return ResourceManager.GetString("VariablePageIsBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariablePageType ähnelt.
        /// </summary>
        internal static string VariablePageType {
            get {
                return ResourceManager.GetString("VariablePageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Variables ähnelt.
        /// </summary>
        internal static string Variables {
            get {
                return ResourceManager.GetString("Variables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemDefaultExportDirectory ähnelt.
        /// </summary>
        internal static string VariableSystemDefaultExportDirectory {
            get {
                return ResourceManager.GetString("VariableSystemDefaultExportDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemDefaultImportDirectory ähnelt.
        /// </summary>
        internal static string VariableSystemDefaultImportDirectory {
            get {
                return ResourceManager.GetString("VariableSystemDefaultImportDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemDesktop ähnelt.
        /// </summary>
        internal static string VariableSystemDesktop {
            get {
                return ResourceManager.GetString("VariableSystemDesktop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemDocuments ähnelt.
        /// </summary>
        internal static string VariableSystemDocuments {
            get {
                return ResourceManager.GetString("VariableSystemDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemFileName ähnelt.
        /// </summary>
        internal static string VariableSystemFileName {
            get {
                return ResourceManager.GetString("VariableSystemFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemInputDirectory ähnelt.
        /// </summary>
        internal static string VariableSystemInputDirectory {
            get {
                return ResourceManager.GetString("VariableSystemInputDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemMachineName ähnelt.
        /// </summary>
        internal static string VariableSystemMachineName {
            get {
                return ResourceManager.GetString("VariableSystemMachineName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemMyDesktop ähnelt.
        /// </summary>
        internal static string VariableSystemMyDesktop {
            get {
                return ResourceManager.GetString("VariableSystemMyDesktop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemMyDocuments ähnelt.
        /// </summary>
        internal static string VariableSystemMyDocuments {
            get {
                return ResourceManager.GetString("VariableSystemMyDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemMyPictures ähnelt.
        /// </summary>
        internal static string VariableSystemMyPictures {
            get {
                return ResourceManager.GetString("VariableSystemMyPictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemNewLine ähnelt.
        /// </summary>
        internal static string VariableSystemNewLine {
            get {
                return ResourceManager.GetString("VariableSystemNewLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemNow ähnelt.
        /// </summary>
        internal static string VariableSystemNow {
            get {
                return ResourceManager.GetString("VariableSystemNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemOutputDirectory ähnelt.
        /// </summary>
        internal static string VariableSystemOutputDirectory {
            get {
                return ResourceManager.GetString("VariableSystemOutputDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemPictures ähnelt.
        /// </summary>
        internal static string VariableSystemPictures {
            get {
                return ResourceManager.GetString("VariableSystemPictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemProjectDirectory ähnelt.
        /// </summary>
        internal static string VariableSystemProjectDirectory {
            get {
                return ResourceManager.GetString("VariableSystemProjectDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemProjectName ähnelt.
        /// </summary>
        internal static string VariableSystemProjectName {
            get {
                return ResourceManager.GetString("VariableSystemProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemScannerManufacturer ähnelt.
        /// </summary>
        internal static string VariableSystemScannerManufacturer {
            get {
                return ResourceManager.GetString("VariableSystemScannerManufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemScannerMaximumResolution ähnelt.
        /// </summary>
        internal static string VariableSystemScannerMaximumResolution {
            get {
                return ResourceManager.GetString("VariableSystemScannerMaximumResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemScannerProductName ähnelt.
        /// </summary>
        internal static string VariableSystemScannerProductName {
            get {
                return ResourceManager.GetString("VariableSystemScannerProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemScannerSerialNumber ähnelt.
        /// </summary>
        internal static string VariableSystemScannerSerialNumber {
            get {
                return ResourceManager.GetString("VariableSystemScannerSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemScanningDirectory ähnelt.
        /// </summary>
        internal static string VariableSystemScanningDirectory {
            get {
                return ResourceManager.GetString("VariableSystemScanningDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemToday ähnelt.
        /// </summary>
        internal static string VariableSystemToday {
            get {
                return ResourceManager.GetString("VariableSystemToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemUserLanguage ähnelt.
        /// </summary>
        internal static string VariableSystemUserLanguage {
            get {
                return ResourceManager.GetString("VariableSystemUserLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemUserName ähnelt.
        /// </summary>
        internal static string VariableSystemUserName {
            get {
                return ResourceManager.GetString("VariableSystemUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VariableSystemWindowsUserName ähnelt.
        /// </summary>
        internal static string VariableSystemWindowsUserName {
            get {
                return ResourceManager.GetString("VariableSystemWindowsUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VatExclusions ähnelt.
        /// </summary>
        internal static string VatExclusions {
            get {
                return ResourceManager.GetString("VatExclusions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VATNumber ähnelt.
        /// </summary>
        internal static string VATNumber {
            get {
                return ResourceManager.GetString("VATNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VATWriteFileError ähnelt.
        /// </summary>
        internal static string VATWriteFileError {
            get {
                return ResourceManager.GetString("VATWriteFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Vault ähnelt.
        /// </summary>
        internal static string Vault {
            get {
                return ResourceManager.GetString("Vault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VerifyLeak ähnelt.
        /// </summary>
        internal static string VerifyLeak {
            get {
                return ResourceManager.GetString("VerifyLeak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Version ähnelt.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VersionCollectionNullError ähnelt.
        /// </summary>
        internal static string VersionCollectionNullError {
            get {
                return ResourceManager.GetString("VersionCollectionNullError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VersionCollectionTypeError ähnelt.
        /// </summary>
        internal static string VersionCollectionTypeError {
            get {
                return ResourceManager.GetString("VersionCollectionTypeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Versions ähnelt.
        /// </summary>
        internal static string Versions {
            get {
                return ResourceManager.GetString("Versions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VersionTypeError ähnelt.
        /// </summary>
        internal static string VersionTypeError {
            get {
                return ResourceManager.GetString("VersionTypeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Vertical ähnelt.
        /// </summary>
        internal static string Vertical {
            get {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VerticalClearance ähnelt.
        /// </summary>
        internal static string VerticalClearance {
            get {
                return ResourceManager.GetString("VerticalClearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Vertically ähnelt.
        /// </summary>
        internal static string Vertically {
            get {
                return ResourceManager.GetString("Vertically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VerticalThenHorizontal ähnelt.
        /// </summary>
        internal static string VerticalThenHorizontal {
            get {
                return ResourceManager.GetString("VerticalThenHorizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VeryHighQuality ähnelt.
        /// </summary>
        internal static string VeryHighQuality {
            get {
                return ResourceManager.GetString("VeryHighQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VerySmallSize ähnelt.
        /// </summary>
        internal static string VerySmallSize {
            get {
                return ResourceManager.GetString("VerySmallSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Video0 ähnelt.
        /// </summary>
        internal static string Video0 {
            get {
                return ResourceManager.GetString("Video0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Video1 ähnelt.
        /// </summary>
        internal static string Video1 {
            get {
                return ResourceManager.GetString("Video1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die View ähnelt.
        /// </summary>
        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die ViewImage ähnelt.
        /// </summary>
        internal static string ViewImage {
            get {
                return ResourceManager.GetString("ViewImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die ViewImageTip ähnelt.
        /// </summary>
        internal static string ViewImageTip {
            get {
                return ResourceManager.GetString("ViewImageTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die ViewMenu ähnelt.
        /// </summary>
        internal static string ViewMenu {
            get {
                return ResourceManager.GetString("ViewMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VIEWSIMPLE ähnelt.
        /// </summary>
        internal static string VIEWSIMPLE {
            get {
                return ResourceManager.GetString("VIEWSIMPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Visible ähnelt.
        /// </summary>
        internal static string Visible {
            get {
                return ResourceManager.GetString("Visible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VolumeLicenseStatus2 ähnelt.
        /// </summary>
        internal static string VolumeLicenseStatus2 {
            get {
                return ResourceManager.GetString("VolumeLicenseStatus2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VolumeSize ähnelt.
        /// </summary>
        internal static string VolumeSize {
            get {
                return ResourceManager.GetString("VolumeSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VolumeWarningDetailPlural0 ähnelt.
        /// </summary>
        internal static string VolumeWarningDetailPlural0 {
            get {
                return ResourceManager.GetString("VolumeWarningDetailPlural0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VolumeWarningDetailSingular0 ähnelt.
        /// </summary>
        internal static string VolumeWarningDetailSingular0 {
            get {
                return ResourceManager.GetString("VolumeWarningDetailSingular0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VolumeWarningPlural ähnelt.
        /// </summary>
        internal static string VolumeWarningPlural {
            get {
                return ResourceManager.GetString("VolumeWarningPlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die VolumeWarningSingular ähnelt.
        /// </summary>
        internal static string VolumeWarningSingular {
            get {
                return ResourceManager.GetString("VolumeWarningSingular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Voting ähnelt.
        /// </summary>
        internal static string Voting {
            get {
                return ResourceManager.GetString("Voting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WantToCreateNewFolder ähnelt.
        /// </summary>
        internal static string WantToCreateNewFolder {
            get {
                return ResourceManager.GetString("WantToCreateNewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Warning ähnelt.
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WarningLevel ähnelt.
        /// </summary>
        internal static string WarningLevel {
            get {
                return ResourceManager.GetString("WarningLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WarningMessageCaptureAsServiceBrowse ähnelt.
        /// </summary>
        internal static string WarningMessageCaptureAsServiceBrowse {
            get {
                return ResourceManager.GetString("WarningMessageCaptureAsServiceBrowse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Warnings ähnelt.
        /// </summary>
        internal static string Warnings {
            get {
                return ResourceManager.GetString("Warnings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WatchedFolders ähnelt.
        /// </summary>
        internal static string WatchedFolders {
            get {
                return ResourceManager.GetString("WatchedFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Weeks ähnelt.
        /// </summary>
        internal static string Weeks {
            get {
                return ResourceManager.GetString("Weeks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WeeksAgo ähnelt.
        /// </summary>
        internal static string WeeksAgo {
            get {
                return ResourceManager.GetString("WeeksAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WelcomeTextTexts ähnelt.
        /// </summary>
        internal static string WelcomeTextTexts {
            get {
                return ResourceManager.GetString("WelcomeTextTexts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WhatsNew ähnelt.
        /// </summary>
        internal static string WhatsNew {
            get {
                return ResourceManager.GetString("WhatsNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die When ähnelt.
        /// </summary>
        internal static string When {
            get {
                return ResourceManager.GetString("When", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WholeFolder ähnelt.
        /// </summary>
        internal static string WholeFolder {
            get {
                return ResourceManager.GetString("WholeFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WholePage ähnelt.
        /// </summary>
        internal static string WholePage {
            get {
                return ResourceManager.GetString("WholePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WideNarrowRatio ähnelt.
        /// </summary>
        internal static string WideNarrowRatio {
            get {
                return ResourceManager.GetString("WideNarrowRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WideScreen ähnelt.
        /// </summary>
        internal static string WideScreen {
            get {
                return ResourceManager.GetString("WideScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Width ähnelt.
        /// </summary>
        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WidthSimple ähnelt.
        /// </summary>
        internal static string WidthSimple {
            get {
                return ResourceManager.GetString("WidthSimple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wildcard ähnelt.
        /// </summary>
        internal static string Wildcard {
            get {
                return ResourceManager.GetString("Wildcard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wildcards ähnelt.
        /// </summary>
        internal static string Wildcards {
            get {
                return ResourceManager.GetString("Wildcards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die Wizard ähnelt.
        /// </summary>
        internal static string Wizard {
            get {
                return ResourceManager.GetString("Wizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddBatchNaming ähnelt.
        /// </summary>
        internal static string WizardAddBatchNaming {
            get {
                return ResourceManager.GetString("WizardAddBatchNaming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddBatchNamingTitle ähnelt.
        /// </summary>
        internal static string WizardAddBatchNamingTitle {
            get {
                return ResourceManager.GetString("WizardAddBatchNamingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddBatchType ähnelt.
        /// </summary>
        internal static string WizardAddBatchType {
            get {
                return ResourceManager.GetString("WizardAddBatchType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddBatchTypeCondition ähnelt.
        /// </summary>
        internal static string WizardAddBatchTypeCondition {
            get {
                return ResourceManager.GetString("WizardAddBatchTypeCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddBatchTypeConditionTitle ähnelt.
        /// </summary>
        internal static string WizardAddBatchTypeConditionTitle {
            get {
                return ResourceManager.GetString("WizardAddBatchTypeConditionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddBatchTypeTitle ähnelt.
        /// </summary>
        internal static string WizardAddBatchTypeTitle {
            get {
                return ResourceManager.GetString("WizardAddBatchTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddCondition ähnelt.
        /// </summary>
        internal static string WizardAddCondition {
            get {
                return ResourceManager.GetString("WizardAddCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddConditionTitle ähnelt.
        /// </summary>
        internal static string WizardAddConditionTitle {
            get {
                return ResourceManager.GetString("WizardAddConditionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDataSourceOdbcTitle ähnelt.
        /// </summary>
        internal static string WizardAddDataSourceOdbcTitle {
            get {
                return ResourceManager.GetString("WizardAddDataSourceOdbcTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDataSourceType ähnelt.
        /// </summary>
        internal static string WizardAddDataSourceType {
            get {
                return ResourceManager.GetString("WizardAddDataSourceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDataSourceTypeMFiles ähnelt.
        /// </summary>
        internal static string WizardAddDataSourceTypeMFiles {
            get {
                return ResourceManager.GetString("WizardAddDataSourceTypeMFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDataSourceTypeMFilesTitle ähnelt.
        /// </summary>
        internal static string WizardAddDataSourceTypeMFilesTitle {
            get {
                return ResourceManager.GetString("WizardAddDataSourceTypeMFilesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDataSourceTypeTitle ähnelt.
        /// </summary>
        internal static string WizardAddDataSourceTypeTitle {
            get {
                return ResourceManager.GetString("WizardAddDataSourceTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDocumentNaming ähnelt.
        /// </summary>
        internal static string WizardAddDocumentNaming {
            get {
                return ResourceManager.GetString("WizardAddDocumentNaming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDocumentNamingTitle ähnelt.
        /// </summary>
        internal static string WizardAddDocumentNamingTitle {
            get {
                return ResourceManager.GetString("WizardAddDocumentNamingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDocumentType ähnelt.
        /// </summary>
        internal static string WizardAddDocumentType {
            get {
                return ResourceManager.GetString("WizardAddDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDocumentTypeCondition ähnelt.
        /// </summary>
        internal static string WizardAddDocumentTypeCondition {
            get {
                return ResourceManager.GetString("WizardAddDocumentTypeCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDocumentTypeConditionTitle ähnelt.
        /// </summary>
        internal static string WizardAddDocumentTypeConditionTitle {
            get {
                return ResourceManager.GetString("WizardAddDocumentTypeConditionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddDocumentTypeTitle ähnelt.
        /// </summary>
        internal static string WizardAddDocumentTypeTitle {
            get {
                return ResourceManager.GetString("WizardAddDocumentTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddImage ähnelt.
        /// </summary>
        internal static string WizardAddImage {
            get {
                return ResourceManager.GetString("WizardAddImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddImageOperation ähnelt.
        /// </summary>
        internal static string WizardAddImageOperation {
            get {
                return ResourceManager.GetString("WizardAddImageOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddImageOperationTitle ähnelt.
        /// </summary>
        internal static string WizardAddImageOperationTitle {
            get {
                return ResourceManager.GetString("WizardAddImageOperationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddImageTitle ähnelt.
        /// </summary>
        internal static string WizardAddImageTitle {
            get {
                return ResourceManager.GetString("WizardAddImageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddInputType ähnelt.
        /// </summary>
        internal static string WizardAddInputType {
            get {
                return ResourceManager.GetString("WizardAddInputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddInputTypeTitle ähnelt.
        /// </summary>
        internal static string WizardAddInputTypeTitle {
            get {
                return ResourceManager.GetString("WizardAddInputTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOperation ähnelt.
        /// </summary>
        internal static string WizardAddOperation {
            get {
                return ResourceManager.GetString("WizardAddOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOperationTarget ähnelt.
        /// </summary>
        internal static string WizardAddOperationTarget {
            get {
                return ResourceManager.GetString("WizardAddOperationTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOperationTargetTitle ähnelt.
        /// </summary>
        internal static string WizardAddOperationTargetTitle {
            get {
                return ResourceManager.GetString("WizardAddOperationTargetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOperationTitle ähnelt.
        /// </summary>
        internal static string WizardAddOperationTitle {
            get {
                return ResourceManager.GetString("WizardAddOperationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputNaming ähnelt.
        /// </summary>
        internal static string WizardAddOutputNaming {
            get {
                return ResourceManager.GetString("WizardAddOutputNaming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputNamingTitle ähnelt.
        /// </summary>
        internal static string WizardAddOutputNamingTitle {
            get {
                return ResourceManager.GetString("WizardAddOutputNamingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputType ähnelt.
        /// </summary>
        internal static string WizardAddOutputType {
            get {
                return ResourceManager.GetString("WizardAddOutputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputTypeCondition ähnelt.
        /// </summary>
        internal static string WizardAddOutputTypeCondition {
            get {
                return ResourceManager.GetString("WizardAddOutputTypeCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputTypeConditionTitle ähnelt.
        /// </summary>
        internal static string WizardAddOutputTypeConditionTitle {
            get {
                return ResourceManager.GetString("WizardAddOutputTypeConditionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputTypeDestination ähnelt.
        /// </summary>
        internal static string WizardAddOutputTypeDestination {
            get {
                return ResourceManager.GetString("WizardAddOutputTypeDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputTypeDestinationTitle ähnelt.
        /// </summary>
        internal static string WizardAddOutputTypeDestinationTitle {
            get {
                return ResourceManager.GetString("WizardAddOutputTypeDestinationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddOutputTypeTitle ähnelt.
        /// </summary>
        internal static string WizardAddOutputTypeTitle {
            get {
                return ResourceManager.GetString("WizardAddOutputTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddPageType ähnelt.
        /// </summary>
        internal static string WizardAddPageType {
            get {
                return ResourceManager.GetString("WizardAddPageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddPageTypeCondition ähnelt.
        /// </summary>
        internal static string WizardAddPageTypeCondition {
            get {
                return ResourceManager.GetString("WizardAddPageTypeCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddPageTypeConditionTitle ähnelt.
        /// </summary>
        internal static string WizardAddPageTypeConditionTitle {
            get {
                return ResourceManager.GetString("WizardAddPageTypeConditionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddPageTypeTitle ähnelt.
        /// </summary>
        internal static string WizardAddPageTypeTitle {
            get {
                return ResourceManager.GetString("WizardAddPageTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddSeparationBasedOnExtractData ähnelt.
        /// </summary>
        internal static string WizardAddSeparationBasedOnExtractData {
            get {
                return ResourceManager.GetString("WizardAddSeparationBasedOnExtractData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddSeparationBasedOnExtractDataTitle ähnelt.
        /// </summary>
        internal static string WizardAddSeparationBasedOnExtractDataTitle {
            get {
                return ResourceManager.GetString("WizardAddSeparationBasedOnExtractDataTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddSeparationBasedOnPageType ähnelt.
        /// </summary>
        internal static string WizardAddSeparationBasedOnPageType {
            get {
                return ResourceManager.GetString("WizardAddSeparationBasedOnPageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddSeparationBasedOnPageTypeTitle ähnelt.
        /// </summary>
        internal static string WizardAddSeparationBasedOnPageTypeTitle {
            get {
                return ResourceManager.GetString("WizardAddSeparationBasedOnPageTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddSettingsCondition ähnelt.
        /// </summary>
        internal static string WizardAddSettingsCondition {
            get {
                return ResourceManager.GetString("WizardAddSettingsCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddSettingsConditionTitle ähnelt.
        /// </summary>
        internal static string WizardAddSettingsConditionTitle {
            get {
                return ResourceManager.GetString("WizardAddSettingsConditionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddZone ähnelt.
        /// </summary>
        internal static string WizardAddZone {
            get {
                return ResourceManager.GetString("WizardAddZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddZoneProperties ähnelt.
        /// </summary>
        internal static string WizardAddZoneProperties {
            get {
                return ResourceManager.GetString("WizardAddZoneProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddZonePropertiesTitle ähnelt.
        /// </summary>
        internal static string WizardAddZonePropertiesTitle {
            get {
                return ResourceManager.GetString("WizardAddZonePropertiesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAddZoneTitle ähnelt.
        /// </summary>
        internal static string WizardAddZoneTitle {
            get {
                return ResourceManager.GetString("WizardAddZoneTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoDetectionBarcode ähnelt.
        /// </summary>
        internal static string WizardAutoDetectionBarcode {
            get {
                return ResourceManager.GetString("WizardAutoDetectionBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoDetectionBarcodeTitle ähnelt.
        /// </summary>
        internal static string WizardAutoDetectionBarcodeTitle {
            get {
                return ResourceManager.GetString("WizardAutoDetectionBarcodeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoDetectionBlankPage ähnelt.
        /// </summary>
        internal static string WizardAutoDetectionBlankPage {
            get {
                return ResourceManager.GetString("WizardAutoDetectionBlankPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoDetectionBlankPageTitle ähnelt.
        /// </summary>
        internal static string WizardAutoDetectionBlankPageTitle {
            get {
                return ResourceManager.GetString("WizardAutoDetectionBlankPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoDetectionPatchCode ähnelt.
        /// </summary>
        internal static string WizardAutoDetectionPatchCode {
            get {
                return ResourceManager.GetString("WizardAutoDetectionPatchCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoDetectionPatchCodeTitle ähnelt.
        /// </summary>
        internal static string WizardAutoDetectionPatchCodeTitle {
            get {
                return ResourceManager.GetString("WizardAutoDetectionPatchCodeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningAutoRotate ähnelt.
        /// </summary>
        internal static string WizardAutoLearningAutoRotate {
            get {
                return ResourceManager.GetString("WizardAutoLearningAutoRotate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningAutoRotateTitle ähnelt.
        /// </summary>
        internal static string WizardAutoLearningAutoRotateTitle {
            get {
                return ResourceManager.GetString("WizardAutoLearningAutoRotateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningBarcode ähnelt.
        /// </summary>
        internal static string WizardAutoLearningBarcode {
            get {
                return ResourceManager.GetString("WizardAutoLearningBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningBarcodeTitle ähnelt.
        /// </summary>
        internal static string WizardAutoLearningBarcodeTitle {
            get {
                return ResourceManager.GetString("WizardAutoLearningBarcodeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningBinarize ähnelt.
        /// </summary>
        internal static string WizardAutoLearningBinarize {
            get {
                return ResourceManager.GetString("WizardAutoLearningBinarize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningBinarizeTitle ähnelt.
        /// </summary>
        internal static string WizardAutoLearningBinarizeTitle {
            get {
                return ResourceManager.GetString("WizardAutoLearningBinarizeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningBlankPage ähnelt.
        /// </summary>
        internal static string WizardAutoLearningBlankPage {
            get {
                return ResourceManager.GetString("WizardAutoLearningBlankPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningBlankPageTitle ähnelt.
        /// </summary>
        internal static string WizardAutoLearningBlankPageTitle {
            get {
                return ResourceManager.GetString("WizardAutoLearningBlankPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningPatchCode ähnelt.
        /// </summary>
        internal static string WizardAutoLearningPatchCode {
            get {
                return ResourceManager.GetString("WizardAutoLearningPatchCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningPatchCodeTitle ähnelt.
        /// </summary>
        internal static string WizardAutoLearningPatchCodeTitle {
            get {
                return ResourceManager.GetString("WizardAutoLearningPatchCodeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningRotation ähnelt.
        /// </summary>
        internal static string WizardAutoLearningRotation {
            get {
                return ResourceManager.GetString("WizardAutoLearningRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardAutoLearningRotationTitle ähnelt.
        /// </summary>
        internal static string WizardAutoLearningRotationTitle {
            get {
                return ResourceManager.GetString("WizardAutoLearningRotationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBatchSeparation ähnelt.
        /// </summary>
        internal static string WizardBatchSeparation {
            get {
                return ResourceManager.GetString("WizardBatchSeparation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBatchSeparationTitle ähnelt.
        /// </summary>
        internal static string WizardBatchSeparationTitle {
            get {
                return ResourceManager.GetString("WizardBatchSeparationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBatesNumberingSettings ähnelt.
        /// </summary>
        internal static string WizardBatesNumberingSettings {
            get {
                return ResourceManager.GetString("WizardBatesNumberingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBatesNumberingSettingsTitle ähnelt.
        /// </summary>
        internal static string WizardBatesNumberingSettingsTitle {
            get {
                return ResourceManager.GetString("WizardBatesNumberingSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBlobFiltering ähnelt.
        /// </summary>
        internal static string WizardBlobFiltering {
            get {
                return ResourceManager.GetString("WizardBlobFiltering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBlobFilteringTitle ähnelt.
        /// </summary>
        internal static string WizardBlobFilteringTitle {
            get {
                return ResourceManager.GetString("WizardBlobFilteringTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBlobFormat ähnelt.
        /// </summary>
        internal static string WizardBlobFormat {
            get {
                return ResourceManager.GetString("WizardBlobFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardBlobFormatTitle ähnelt.
        /// </summary>
        internal static string WizardBlobFormatTitle {
            get {
                return ResourceManager.GetString("WizardBlobFormatTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoice ähnelt.
        /// </summary>
        internal static string WizardChoice {
            get {
                return ResourceManager.GetString("WizardChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddBatchSeparationBasedOnZone ähnelt.
        /// </summary>
        internal static string WizardChoiceAddBatchSeparationBasedOnZone {
            get {
                return ResourceManager.GetString("WizardChoiceAddBatchSeparationBasedOnZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddBatchType ähnelt.
        /// </summary>
        internal static string WizardChoiceAddBatchType {
            get {
                return ResourceManager.GetString("WizardChoiceAddBatchType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddCondition ähnelt.
        /// </summary>
        internal static string WizardChoiceAddCondition {
            get {
                return ResourceManager.GetString("WizardChoiceAddCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddDataSource ähnelt.
        /// </summary>
        internal static string WizardChoiceAddDataSource {
            get {
                return ResourceManager.GetString("WizardChoiceAddDataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddDocumentSeparationBasedOnZone ähnelt.
        /// </summary>
        internal static string WizardChoiceAddDocumentSeparationBasedOnZone {
            get {
                return ResourceManager.GetString("WizardChoiceAddDocumentSeparationBasedOnZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddDocumentType ähnelt.
        /// </summary>
        internal static string WizardChoiceAddDocumentType {
            get {
                return ResourceManager.GetString("WizardChoiceAddDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddImage ähnelt.
        /// </summary>
        internal static string WizardChoiceAddImage {
            get {
                return ResourceManager.GetString("WizardChoiceAddImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddImageOperation ähnelt.
        /// </summary>
        internal static string WizardChoiceAddImageOperation {
            get {
                return ResourceManager.GetString("WizardChoiceAddImageOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddOperation ähnelt.
        /// </summary>
        internal static string WizardChoiceAddOperation {
            get {
                return ResourceManager.GetString("WizardChoiceAddOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddOutputType ähnelt.
        /// </summary>
        internal static string WizardChoiceAddOutputType {
            get {
                return ResourceManager.GetString("WizardChoiceAddOutputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceAddPageType ähnelt.
        /// </summary>
        internal static string WizardChoiceAddPageType {
            get {
                return ResourceManager.GetString("WizardChoiceAddPageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardChoiceTitle ähnelt.
        /// </summary>
        internal static string WizardChoiceTitle {
            get {
                return ResourceManager.GetString("WizardChoiceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConflictBehavior ähnelt.
        /// </summary>
        internal static string WizardConflictBehavior {
            get {
                return ResourceManager.GetString("WizardConflictBehavior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConflictBehaviorTitle ähnelt.
        /// </summary>
        internal static string WizardConflictBehaviorTitle {
            get {
                return ResourceManager.GetString("WizardConflictBehaviorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConnectTo ähnelt.
        /// </summary>
        internal static string WizardConnectTo {
            get {
                return ResourceManager.GetString("WizardConnectTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConnectToCloud ähnelt.
        /// </summary>
        internal static string WizardConnectToCloud {
            get {
                return ResourceManager.GetString("WizardConnectToCloud", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConnectToCloudTitle ähnelt.
        /// </summary>
        internal static string WizardConnectToCloudTitle {
            get {
                return ResourceManager.GetString("WizardConnectToCloudTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConnectToSharePoint ähnelt.
        /// </summary>
        internal static string WizardConnectToSharePoint {
            get {
                return ResourceManager.GetString("WizardConnectToSharePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConnectToSharePointTitle ähnelt.
        /// </summary>
        internal static string WizardConnectToSharePointTitle {
            get {
                return ResourceManager.GetString("WizardConnectToSharePointTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardConnectToTitle ähnelt.
        /// </summary>
        internal static string WizardConnectToTitle {
            get {
                return ResourceManager.GetString("WizardConnectToTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateBatchTypeSummary ähnelt.
        /// </summary>
        internal static string WizardCreateBatchTypeSummary {
            get {
                return ResourceManager.GetString("WizardCreateBatchTypeSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateBatchTypeSummaryTitle ähnelt.
        /// </summary>
        internal static string WizardCreateBatchTypeSummaryTitle {
            get {
                return ResourceManager.GetString("WizardCreateBatchTypeSummaryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateDocumentTypeSummary ähnelt.
        /// </summary>
        internal static string WizardCreateDocumentTypeSummary {
            get {
                return ResourceManager.GetString("WizardCreateDocumentTypeSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateDocumentTypeSummaryTitle ähnelt.
        /// </summary>
        internal static string WizardCreateDocumentTypeSummaryTitle {
            get {
                return ResourceManager.GetString("WizardCreateDocumentTypeSummaryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreatePageTypeSummary ähnelt.
        /// </summary>
        internal static string WizardCreatePageTypeSummary {
            get {
                return ResourceManager.GetString("WizardCreatePageTypeSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreatePageTypeSummaryTitle ähnelt.
        /// </summary>
        internal static string WizardCreatePageTypeSummaryTitle {
            get {
                return ResourceManager.GetString("WizardCreatePageTypeSummaryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateProject ähnelt.
        /// </summary>
        internal static string WizardCreateProject {
            get {
                return ResourceManager.GetString("WizardCreateProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateProjectOutput ähnelt.
        /// </summary>
        internal static string WizardCreateProjectOutput {
            get {
                return ResourceManager.GetString("WizardCreateProjectOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateProjectOutputTitle ähnelt.
        /// </summary>
        internal static string WizardCreateProjectOutputTitle {
            get {
                return ResourceManager.GetString("WizardCreateProjectOutputTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateProjectSummary ähnelt.
        /// </summary>
        internal static string WizardCreateProjectSummary {
            get {
                return ResourceManager.GetString("WizardCreateProjectSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateProjectSummaryTitle ähnelt.
        /// </summary>
        internal static string WizardCreateProjectSummaryTitle {
            get {
                return ResourceManager.GetString("WizardCreateProjectSummaryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCreateProjectTitle ähnelt.
        /// </summary>
        internal static string WizardCreateProjectTitle {
            get {
                return ResourceManager.GetString("WizardCreateProjectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCurrencyFormat ähnelt.
        /// </summary>
        internal static string WizardCurrencyFormat {
            get {
                return ResourceManager.GetString("WizardCurrencyFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardCurrencyFormatTitle ähnelt.
        /// </summary>
        internal static string WizardCurrencyFormatTitle {
            get {
                return ResourceManager.GetString("WizardCurrencyFormatTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardDateTimeFormat ähnelt.
        /// </summary>
        internal static string WizardDateTimeFormat {
            get {
                return ResourceManager.GetString("WizardDateTimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardDateTimeFormatTitle ähnelt.
        /// </summary>
        internal static string WizardDateTimeFormatTitle {
            get {
                return ResourceManager.GetString("WizardDateTimeFormatTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Zeichenfolge, die WizardDeleteBlankPage ähnelt.
        /// </summary>
        internal static string WizardDeleteBlankPage {
            get {
                return ResourceManager.GetString("WizardDeleteBlankPage", resourceCulture);
            }
        }
    }
}
