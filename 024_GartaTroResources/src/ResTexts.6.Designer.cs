namespace GartaTro.Resources {
    internal partial class ResTexts {
        
        internal static string WizardDocumentSeparation {
            get {
                return ResourceManager.GetString("WizardDocumentSeparation", resourceCulture);
            }
        }
        
        internal static string WizardDocumentSeparationTitle {
            get {
                return ResourceManager.GetString("WizardDocumentSeparationTitle", resourceCulture);
            }
        }
        
        internal static string WizardEnableAutoLearning {
            get {
                return ResourceManager.GetString("WizardEnableAutoLearning", resourceCulture);
            }
        }
        
        internal static string WizardFieldsMapping {
            get {
                return ResourceManager.GetString("WizardFieldsMapping", resourceCulture);
            }
        }
        
        internal static string WizardFieldsMappingTitle {
            get {
                return ResourceManager.GetString("WizardFieldsMappingTitle", resourceCulture);
            }
        }
        
        internal static string WizardHeaderFooterExpression {
            get {
                return ResourceManager.GetString("WizardHeaderFooterExpression", resourceCulture);
            }
        }
        
        internal static string WizardHeaderFooterExpressionTitle {
            get {
                return ResourceManager.GetString("WizardHeaderFooterExpressionTitle", resourceCulture);
            }
        }
        
        internal static string WizardInputFile {
            get {
                return ResourceManager.GetString("WizardInputFile", resourceCulture);
            }
        }
        
        internal static string WizardInputFileTitle {
            get {
                return ResourceManager.GetString("WizardInputFileTitle", resourceCulture);
            }
        }
        
        internal static string WizardInputScan {
            get {
                return ResourceManager.GetString("WizardInputScan", resourceCulture);
            }
        }
        
        internal static string WizardInputScanTitle {
            get {
                return ResourceManager.GetString("WizardInputScanTitle", resourceCulture);
            }
        }
        
        internal static string WizardNumberFormat {
            get {
                return ResourceManager.GetString("WizardNumberFormat", resourceCulture);
            }
        }
        
        internal static string WizardNumberFormatTitle {
            get {
                return ResourceManager.GetString("WizardNumberFormatTitle", resourceCulture);
            }
        }
        
        internal static string WizardPercentageFormatTitle {
            get {
                return ResourceManager.GetString("WizardPercentageFormatTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectBatch {
            get {
                return ResourceManager.GetString("WizardSelectBatch", resourceCulture);
            }
        }
        
        internal static string WizardSelectBatchTitle {
            get {
                return ResourceManager.GetString("WizardSelectBatchTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectCategory {
            get {
                return ResourceManager.GetString("WizardSelectCategory", resourceCulture);
            }
        }
        
        internal static string WizardSelectCategoryTitle {
            get {
                return ResourceManager.GetString("WizardSelectCategoryTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectContentType {
            get {
                return ResourceManager.GetString("WizardSelectContentType", resourceCulture);
            }
        }
        
        internal static string WizardSelectContentTypeTitle {
            get {
                return ResourceManager.GetString("WizardSelectContentTypeTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectDocument {
            get {
                return ResourceManager.GetString("WizardSelectDocument", resourceCulture);
            }
        }
        
        internal static string WizardSelectDocumentTitle {
            get {
                return ResourceManager.GetString("WizardSelectDocumentTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectFolder {
            get {
                return ResourceManager.GetString("WizardSelectFolder", resourceCulture);
            }
        }
        
        internal static string WizardSelectFolderTitle {
            get {
                return ResourceManager.GetString("WizardSelectFolderTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectLibrary {
            get {
                return ResourceManager.GetString("WizardSelectLibrary", resourceCulture);
            }
        }
        
        internal static string WizardSelectLibraryTitle {
            get {
                return ResourceManager.GetString("WizardSelectLibraryTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectObjectClass {
            get {
                return ResourceManager.GetString("WizardSelectObjectClass", resourceCulture);
            }
        }
        
        internal static string WizardSelectObjectClassTitle {
            get {
                return ResourceManager.GetString("WizardSelectObjectClassTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectObjectType {
            get {
                return ResourceManager.GetString("WizardSelectObjectType", resourceCulture);
            }
        }
        
        internal static string WizardSelectObjectTypeTitle {
            get {
                return ResourceManager.GetString("WizardSelectObjectTypeTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectOnce {
            get {
                return ResourceManager.GetString("WizardSelectOnce", resourceCulture);
            }
        }
        
        internal static string WizardSelectOnceSummary {
            get {
                return ResourceManager.GetString("WizardSelectOnceSummary", resourceCulture);
            }
        }
        
        internal static string WizardSelectOnceSummaryTitle {
            get {
                return ResourceManager.GetString("WizardSelectOnceSummaryTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectOnceSummaryWarning {
            get {
                return ResourceManager.GetString("WizardSelectOnceSummaryWarning", resourceCulture);
            }
        }
        
        internal static string WizardSelectOnceTitle {
            get {
                return ResourceManager.GetString("WizardSelectOnceTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectPage {
            get {
                return ResourceManager.GetString("WizardSelectPage", resourceCulture);
            }
        }
        
        internal static string WizardSelectPageTitle {
            get {
                return ResourceManager.GetString("WizardSelectPageTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectPrinter {
            get {
                return ResourceManager.GetString("WizardSelectPrinter", resourceCulture);
            }
        }
        
        internal static string WizardSelectPrinterTitle {
            get {
                return ResourceManager.GetString("WizardSelectPrinterTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectRecipient {
            get {
                return ResourceManager.GetString("WizardSelectRecipient", resourceCulture);
            }
        }
        
        internal static string WizardSelectRecipientTitle {
            get {
                return ResourceManager.GetString("WizardSelectRecipientTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectSite {
            get {
                return ResourceManager.GetString("WizardSelectSite", resourceCulture);
            }
        }
        
        internal static string WizardSelectSiteTitle {
            get {
                return ResourceManager.GetString("WizardSelectSiteTitle", resourceCulture);
            }
        }
        
        internal static string WizardSelectVault {
            get {
                return ResourceManager.GetString("WizardSelectVault", resourceCulture);
            }
        }
        
        internal static string WizardSelectVaultTitle {
            get {
                return ResourceManager.GetString("WizardSelectVaultTitle", resourceCulture);
            }
        }
        
        internal static string WizardStep {
            get {
                return ResourceManager.GetString("WizardStep", resourceCulture);
            }
        }
        
        internal static string WizardSuppliers {
            get {
                return ResourceManager.GetString("WizardSuppliers", resourceCulture);
            }
        }
        
        internal static string WizardSuppliersTitle {
            get {
                return ResourceManager.GetString("WizardSuppliersTitle", resourceCulture);
            }
        }
        
        internal static string WizardZoneOperation {
            get {
                return ResourceManager.GetString("WizardZoneOperation", resourceCulture);
            }
        }
        
        internal static string WizardZoneOperation2 {
            get {
                return ResourceManager.GetString("WizardZoneOperation2", resourceCulture);
            }
        }
        
        internal static string WizardZoneOperationTitle {
            get {
                return ResourceManager.GetString("WizardZoneOperationTitle", resourceCulture);
            }
        }
        
        internal static string WordDOC {
            get {
                return ResourceManager.GetString("WordDOC", resourceCulture);
            }
        }
        
        internal static string WordList {
            get {
                return ResourceManager.GetString("WordList", resourceCulture);
            }
        }
        
        internal static string WordSettings {
            get {
                return ResourceManager.GetString("WordSettings", resourceCulture);
            }
        }
        
        internal static string WorkDepth {
            get {
                return ResourceManager.GetString("WorkDepth", resourceCulture);
            }
        }
        
        internal static string WorkDepthTip {
            get {
                return ResourceManager.GetString("WorkDepthTip", resourceCulture);
            }
        }
        
        internal static string WorkOffline {
            get {
                return ResourceManager.GetString("WorkOffline", resourceCulture);
            }
        }
        
        internal static string Workspace {
            get {
                return ResourceManager.GetString("Workspace", resourceCulture);
            }
        }
        
        internal static string WorkspaceCollectionTypeError {
            get {
                return ResourceManager.GetString("WorkspaceCollectionTypeError", resourceCulture);
            }
        }
        
        internal static string WorkspaceEdition {
            get {
                return ResourceManager.GetString("WorkspaceEdition", resourceCulture);
            }
        }
        
        internal static string WorkspaceName {
            get {
                return ResourceManager.GetString("WorkspaceName", resourceCulture);
            }
        }
        
        internal static string WorkspacePersonalization {
            get {
                return ResourceManager.GetString("WorkspacePersonalization", resourceCulture);
            }
        }
        
        internal static string WorkspaceRestart {
            get {
                return ResourceManager.GetString("WorkspaceRestart", resourceCulture);
            }
        }
        
        internal static string Workspaces {
            get {
                return ResourceManager.GetString("Workspaces", resourceCulture);
            }
        }
        
        internal static string WorkspaceSettings {
            get {
                return ResourceManager.GetString("WorkspaceSettings", resourceCulture);
            }
        }
        
        internal static string WorkspaceTypeError {
            get {
                return ResourceManager.GetString("WorkspaceTypeError", resourceCulture);
            }
        }
        
        internal static string WoudlYouLikeToDownload {
            get {
                return ResourceManager.GetString("WoudlYouLikeToDownload", resourceCulture);
            }
        }
        
        internal static string WriteFileDataError {
            get {
                return ResourceManager.GetString("WriteFileDataError", resourceCulture);
            }
        }
        
        internal static string WriteFileError {
            get {
                return ResourceManager.GetString("WriteFileError", resourceCulture);
            }
        }
        
        internal static string WrongDomainError {
            get {
                return ResourceManager.GetString("WrongDomainError", resourceCulture);
            }
        }
        
        internal static string WrongExpression {
            get {
                return ResourceManager.GetString("WrongExpression", resourceCulture);
            }
        }
        
        internal static string WrongPwd {
            get {
                return ResourceManager.GetString("WrongPwd", resourceCulture);
            }
        }
        
        internal static string WrongUserError {
            get {
                return ResourceManager.GetString("WrongUserError", resourceCulture);
            }
        }
        
        internal static string WVConnectingToWebVerify {
            get {
                return ResourceManager.GetString("WVConnectingToWebVerify", resourceCulture);
            }
        }
        
        internal static string X {
            get {
                return ResourceManager.GetString("X", resourceCulture);
            }
        }
        
        internal static string Xml {
            get {
                return ResourceManager.GetString("Xml", resourceCulture);
            }
        }
        
        internal static string XmlFiles {
            get {
                return ResourceManager.GetString("XmlFiles", resourceCulture);
            }
        }
        
        internal static string XPSFormat {
            get {
                return ResourceManager.GetString("XPSFormat", resourceCulture);
            }
        }
        
        internal static string XPSiHQCFormat {
            get {
                return ResourceManager.GetString("XPSiHQCFormat", resourceCulture);
            }
        }
        
        internal static string XtractApplication {
            get {
                return ResourceManager.GetString("XtractApplication", resourceCulture);
            }
        }
        
        internal static string Y {
            get {
                return ResourceManager.GetString("Y", resourceCulture);
            }
        }
        
        internal static string YearOfIssuance {
            get {
                return ResourceManager.GetString("YearOfIssuance", resourceCulture);
            }
        }
        
        internal static string Years {
            get {
                return ResourceManager.GetString("Years", resourceCulture);
            }
        }
        
        internal static string YearsAgo {
            get {
                return ResourceManager.GetString("YearsAgo", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        internal static string yesButtonTexts {
            get {
                return ResourceManager.GetString("yesButtonTexts", resourceCulture);
            }
        }
        
        internal static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        internal static string YesterdayLowercase {
            get {
                return ResourceManager.GetString("YesterdayLowercase", resourceCulture);
            }
        }
        
        internal static string YourVersion {
            get {
                return ResourceManager.GetString("YourVersion", resourceCulture);
            }
        }
        
        internal static string ZeroPercent {
            get {
                return ResourceManager.GetString("ZeroPercent", resourceCulture);
            }
        }
        
        internal static string ZipFiles {
            get {
                return ResourceManager.GetString("ZipFiles", resourceCulture);
            }
        }
        
        internal static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }
        
        internal static string ZoneHintDescr {
            get {
                return ResourceManager.GetString("ZoneHintDescr", resourceCulture);
            }
        }
        
        internal static string ZoneNameExist {
            get {
                return ResourceManager.GetString("ZoneNameExist", resourceCulture);
            }
        }
        
        internal static string Zones {
            get {
                return ResourceManager.GetString("Zones", resourceCulture);
            }
        }
        
        internal static string ZoneSource {
            get {
                return ResourceManager.GetString("ZoneSource", resourceCulture);
            }
        }
        
        internal static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
        
        internal static string ZoomActualSize {
            get {
                return ResourceManager.GetString("ZoomActualSize", resourceCulture);
            }
        }
        
        internal static string ZoomActualSizeTip {
            get {
                return ResourceManager.GetString("ZoomActualSizeTip", resourceCulture);
            }
        }
        
        internal static string ZoomArea {
            get {
                return ResourceManager.GetString("ZoomArea", resourceCulture);
            }
        }
        
        internal static string ZoomAreaTip {
            get {
                return ResourceManager.GetString("ZoomAreaTip", resourceCulture);
            }
        }
        
        internal static string ZoomDecrease {
            get {
                return ResourceManager.GetString("ZoomDecrease", resourceCulture);
            }
        }
        
        internal static string ZoomDecreaseTip {
            get {
                return ResourceManager.GetString("ZoomDecreaseTip", resourceCulture);
            }
        }
        
        internal static string ZoomFitHeight {
            get {
                return ResourceManager.GetString("ZoomFitHeight", resourceCulture);
            }
        }
        
        internal static string ZoomFitHeightTip {
            get {
                return ResourceManager.GetString("ZoomFitHeightTip", resourceCulture);
            }
        }
        
        internal static string ZoomFitPage {
            get {
                return ResourceManager.GetString("ZoomFitPage", resourceCulture);
            }
        }
        
        internal static string ZoomFitPageTip {
            get {
                return ResourceManager.GetString("ZoomFitPageTip", resourceCulture);
            }
        }
        
        internal static string ZoomFitWidth {
            get {
                return ResourceManager.GetString("ZoomFitWidth", resourceCulture);
            }
        }
        
        internal static string ZoomFitWidthTip {
            get {
                return ResourceManager.GetString("ZoomFitWidthTip", resourceCulture);
            }
        }
        
        internal static string ZoomIncrease {
            get {
                return ResourceManager.GetString("ZoomIncrease", resourceCulture);
            }
        }
        
        internal static string ZoomIncreaseTip {
            get {
                return ResourceManager.GetString("ZoomIncreaseTip", resourceCulture);
            }
        }
        
        internal static string ZoomToAreaTip {
            get {
                return ResourceManager.GetString("ZoomToAreaTip", resourceCulture);
            }
        }
    }
}
