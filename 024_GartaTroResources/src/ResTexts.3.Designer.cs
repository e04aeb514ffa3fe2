namespace GartaTro.Resources {
    internal partial class ResTexts {
        
        internal static string ReplaceTabs {
            get {
                return ResourceManager.GetString("ReplaceTabs", resourceCulture);
            }
        }
        
        internal static string ReplaceTabsTip {
            get {
                return ResourceManager.GetString("ReplaceTabsTip", resourceCulture);
            }
        }
        
        internal static string Reporting {
            get {
                return ResourceManager.GetString("Reporting", resourceCulture);
            }
        }
        
        internal static string ReportsPath {
            get {
                return ResourceManager.GetString("ReportsPath", resourceCulture);
            }
        }
        
        internal static string requiredBodyTextTexts {
            get {
                return ResourceManager.GetString("requiredBodyTextTexts", resourceCulture);
            }
        }
        
        internal static string RequiresBitonal {
            get {
                return ResourceManager.GetString("RequiresBitonal", resourceCulture);
            }
        }
        
        internal static string RequiresColor {
            get {
                return ResourceManager.GetString("RequiresColor", resourceCulture);
            }
        }
        
        internal static string RequiresColorGrey {
            get {
                return ResourceManager.GetString("RequiresColorGrey", resourceCulture);
            }
        }
        
        internal static string Rescan {
            get {
                return ResourceManager.GetString("Rescan", resourceCulture);
            }
        }
        
        internal static string RescanConfirmationMessage {
            get {
                return ResourceManager.GetString("RescanConfirmationMessage", resourceCulture);
            }
        }
        
        internal static string RescanConfirmationTitle {
            get {
                return ResourceManager.GetString("RescanConfirmationTitle", resourceCulture);
            }
        }
        
        internal static string RescanPage {
            get {
                return ResourceManager.GetString("RescanPage", resourceCulture);
            }
        }
        
        internal static string RescanPageTip {
            get {
                return ResourceManager.GetString("RescanPageTip", resourceCulture);
            }
        }
        
        internal static string RescanParameter {
            get {
                return ResourceManager.GetString("RescanParameter", resourceCulture);
            }
        }
        
        internal static string ResendBatch {
            get {
                return ResourceManager.GetString("ResendBatch", resourceCulture);
            }
        }
        
        internal static string ResendBatchTip {
            get {
                return ResourceManager.GetString("ResendBatchTip", resourceCulture);
            }
        }
        
        internal static string ReservedScriptName {
            get {
                return ResourceManager.GetString("ReservedScriptName", resourceCulture);
            }
        }
        
        internal static string ReservedScriptNameTitle {
            get {
                return ResourceManager.GetString("ReservedScriptNameTitle", resourceCulture);
            }
        }
        
        internal static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        internal static string ResetCounters {
            get {
                return ResourceManager.GetString("ResetCounters", resourceCulture);
            }
        }
        
        internal static string ResetExportFlag {
            get {
                return ResourceManager.GetString("ResetExportFlag", resourceCulture);
            }
        }
        
        internal static string ResetExportFlagTip {
            get {
                return ResourceManager.GetString("ResetExportFlagTip", resourceCulture);
            }
        }
        
        internal static string ResetFormTip {
            get {
                return ResourceManager.GetString("ResetFormTip", resourceCulture);
            }
        }
        
        internal static string ResetProjects {
            get {
                return ResourceManager.GetString("ResetProjects", resourceCulture);
            }
        }
        
        internal static string ResetProjectsTitle {
            get {
                return ResourceManager.GetString("ResetProjectsTitle", resourceCulture);
            }
        }
        
        internal static string ResetStatistics {
            get {
                return ResourceManager.GetString("ResetStatistics", resourceCulture);
            }
        }
        
        internal static string ResetStats {
            get {
                return ResourceManager.GetString("ResetStats", resourceCulture);
            }
        }
        
        internal static string ResetToDefaultShortcuts {
            get {
                return ResourceManager.GetString("ResetToDefaultShortcuts", resourceCulture);
            }
        }
        
        internal static string ResetToDefaultShortcuts0 {
            get {
                return ResourceManager.GetString("ResetToDefaultShortcuts0", resourceCulture);
            }
        }
        
        internal static string ResetToFactorySettings {
            get {
                return ResourceManager.GetString("ResetToFactorySettings", resourceCulture);
            }
        }
        
        internal static string ResetToFactorySettingsQuestion {
            get {
                return ResourceManager.GetString("ResetToFactorySettingsQuestion", resourceCulture);
            }
        }
        
        internal static string ResetValue {
            get {
                return ResourceManager.GetString("ResetValue", resourceCulture);
            }
        }
        
        internal static string Resize {
            get {
                return ResourceManager.GetString("Resize", resourceCulture);
            }
        }
        
        internal static string ResizeTip {
            get {
                return ResourceManager.GetString("ResizeTip", resourceCulture);
            }
        }
        
        internal static string Resolution {
            get {
                return ResourceManager.GetString("Resolution", resourceCulture);
            }
        }
        
        internal static string ResolutionPDF {
            get {
                return ResourceManager.GetString("ResolutionPDF", resourceCulture);
            }
        }
        
        internal static string ResolutionSimple {
            get {
                return ResourceManager.GetString("ResolutionSimple", resourceCulture);
            }
        }
        
        internal static string Resolve {
            get {
                return ResourceManager.GetString("Resolve", resourceCulture);
            }
        }
        
        internal static string ResourceKeyError {
            get {
                return ResourceManager.GetString("ResourceKeyError", resourceCulture);
            }
        }
        
        internal static string ResourceManagerError {
            get {
                return ResourceManager.GetString("ResourceManagerError", resourceCulture);
            }
        }
        
        internal static string RestartActivityTip {
            get {
                return ResourceManager.GetString("RestartActivityTip", resourceCulture);
            }
        }
        
        internal static string RestartNewFeatures {
            get {
                return ResourceManager.GetString("RestartNewFeatures", resourceCulture);
            }
        }
        
        internal static string RestartNewFeatures0 {
            get {
                return ResourceManager.GetString("RestartNewFeatures0", resourceCulture);
            }
        }
        
        internal static string RestartNow {
            get {
                return ResourceManager.GetString("RestartNow", resourceCulture);
            }
        }
        
        internal static string RestartServiceNeeded {
            get {
                return ResourceManager.GetString("RestartServiceNeeded", resourceCulture);
            }
        }
        
        internal static string RestartToDisconnect {
            get {
                return ResourceManager.GetString("RestartToDisconnect", resourceCulture);
            }
        }
        
        internal static string RestartWithLanguage {
            get {
                return ResourceManager.GetString("RestartWithLanguage", resourceCulture);
            }
        }
        
        internal static string RestoreBackError {
            get {
                return ResourceManager.GetString("RestoreBackError", resourceCulture);
            }
        }
        
        internal static string RestoreDown {
            get {
                return ResourceManager.GetString("RestoreDown", resourceCulture);
            }
        }
        
        internal static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        internal static string Resume {
            get {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }
        
        internal static string resumeInstallTexts {
            get {
                return ResourceManager.GetString("resumeInstallTexts", resourceCulture);
            }
        }
        
        internal static string RetainColorMode {
            get {
                return ResourceManager.GetString("RetainColorMode", resourceCulture);
            }
        }
        
        internal static string RetainColorsOfBackground {
            get {
                return ResourceManager.GetString("RetainColorsOfBackground", resourceCulture);
            }
        }
        
        internal static string RetainColorsOfText {
            get {
                return ResourceManager.GetString("RetainColorsOfText", resourceCulture);
            }
        }
        
        internal static string RetainGraphics {
            get {
                return ResourceManager.GetString("RetainGraphics", resourceCulture);
            }
        }
        
        internal static string RetainLayout {
            get {
                return ResourceManager.GetString("RetainLayout", resourceCulture);
            }
        }
        
        internal static string RetainWordAndParagraphFormatting {
            get {
                return ResourceManager.GetString("RetainWordAndParagraphFormatting", resourceCulture);
            }
        }
        
        internal static string ReusableComponentsTip {
            get {
                return ResourceManager.GetString("ReusableComponentsTip", resourceCulture);
            }
        }
        
        internal static string Reverse {
            get {
                return ResourceManager.GetString("Reverse", resourceCulture);
            }
        }
        
        internal static string ReverseTip {
            get {
                return ResourceManager.GetString("ReverseTip", resourceCulture);
            }
        }
        
        internal static string Reverting {
            get {
                return ResourceManager.GetString("Reverting", resourceCulture);
            }
        }
        
        internal static string Revocation {
            get {
                return ResourceManager.GetString("Revocation", resourceCulture);
            }
        }
        
        internal static string RevocationComplete {
            get {
                return ResourceManager.GetString("RevocationComplete", resourceCulture);
            }
        }
        
        internal static string RevocationManual {
            get {
                return ResourceManager.GetString("RevocationManual", resourceCulture);
            }
        }
        
        internal static string RevocationOldPart1 {
            get {
                return ResourceManager.GetString("RevocationOldPart1", resourceCulture);
            }
        }
        
        internal static string RevocationOldPart2 {
            get {
                return ResourceManager.GetString("RevocationOldPart2", resourceCulture);
            }
        }
        
        internal static string RevocationWarning {
            get {
                return ResourceManager.GetString("RevocationWarning", resourceCulture);
            }
        }
        
        internal static string Revoke {
            get {
                return ResourceManager.GetString("Revoke", resourceCulture);
            }
        }
        
        internal static string RevokeLicensesTip {
            get {
                return ResourceManager.GetString("RevokeLicensesTip", resourceCulture);
            }
        }
        
        internal static string RichTextFormatRTF {
            get {
                return ResourceManager.GetString("RichTextFormatRTF", resourceCulture);
            }
        }
        
        internal static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        internal static string RightAligned {
            get {
                return ResourceManager.GetString("RightAligned", resourceCulture);
            }
        }
        
        internal static string Rights {
            get {
                return ResourceManager.GetString("Rights", resourceCulture);
            }
        }
        
        internal static string RightToKeyword {
            get {
                return ResourceManager.GetString("RightToKeyword", resourceCulture);
            }
        }
        
        internal static string RightToLeft {
            get {
                return ResourceManager.GetString("RightToLeft", resourceCulture);
            }
        }
        
        internal static string RootDefined {
            get {
                return ResourceManager.GetString("RootDefined", resourceCulture);
            }
        }
        
        internal static string RootedDirectoryError {
            get {
                return ResourceManager.GetString("RootedDirectoryError", resourceCulture);
            }
        }
        
        internal static string RootedParametersError {
            get {
                return ResourceManager.GetString("RootedParametersError", resourceCulture);
            }
        }
        
        internal static string Rotate {
            get {
                return ResourceManager.GetString("Rotate", resourceCulture);
            }
        }
        
        internal static string Rotate180 {
            get {
                return ResourceManager.GetString("Rotate180", resourceCulture);
            }
        }
        
        internal static string Rotate270 {
            get {
                return ResourceManager.GetString("Rotate270", resourceCulture);
            }
        }
        
        internal static string Rotate90 {
            get {
                return ResourceManager.GetString("Rotate90", resourceCulture);
            }
        }
        
        internal static string RotatedPages {
            get {
                return ResourceManager.GetString("RotatedPages", resourceCulture);
            }
        }
        
        internal static string RotateLeft {
            get {
                return ResourceManager.GetString("RotateLeft", resourceCulture);
            }
        }
        
        internal static string RotateLeftTip {
            get {
                return ResourceManager.GetString("RotateLeftTip", resourceCulture);
            }
        }
        
        internal static string RotateRight {
            get {
                return ResourceManager.GetString("RotateRight", resourceCulture);
            }
        }
        
        internal static string RotateRightTip {
            get {
                return ResourceManager.GetString("RotateRightTip", resourceCulture);
            }
        }
        
        internal static string RowRetrieved {
            get {
                return ResourceManager.GetString("RowRetrieved", resourceCulture);
            }
        }
        
        internal static string Rows {
            get {
                return ResourceManager.GetString("Rows", resourceCulture);
            }
        }
        
        internal static string RowSpan {
            get {
                return ResourceManager.GetString("RowSpan", resourceCulture);
            }
        }
        
        internal static string RoyalBlue {
            get {
                return ResourceManager.GetString("RoyalBlue", resourceCulture);
            }
        }
        
        internal static string Rtf {
            get {
                return ResourceManager.GetString("Rtf", resourceCulture);
            }
        }
        
        internal static string RTFFileTypeSettings {
            get {
                return ResourceManager.GetString("RTFFileTypeSettings", resourceCulture);
            }
        }
        
        internal static string RTFSettings {
            get {
                return ResourceManager.GetString("RTFSettings", resourceCulture);
            }
        }
        
        internal static string Ruler {
            get {
                return ResourceManager.GetString("Ruler", resourceCulture);
            }
        }
        
        internal static string RulerTip {
            get {
                return ResourceManager.GetString("RulerTip", resourceCulture);
            }
        }
        
        internal static string RunAutoActivation {
            get {
                return ResourceManager.GetString("RunAutoActivation", resourceCulture);
            }
        }
        
        internal static string RunWith {
            get {
                return ResourceManager.GetString("RunWith", resourceCulture);
            }
        }
        
        internal static string SameHeight {
            get {
                return ResourceManager.GetString("SameHeight", resourceCulture);
            }
        }
        
        internal static string SameHeightTip {
            get {
                return ResourceManager.GetString("SameHeightTip", resourceCulture);
            }
        }
        
        internal static string SameWidth {
            get {
                return ResourceManager.GetString("SameWidth", resourceCulture);
            }
        }
        
        internal static string SameWidthTip {
            get {
                return ResourceManager.GetString("SameWidthTip", resourceCulture);
            }
        }
        
        internal static string Sample {
            get {
                return ResourceManager.GetString("Sample", resourceCulture);
            }
        }
        
        internal static string SampleDefine {
            get {
                return ResourceManager.GetString("SampleDefine", resourceCulture);
            }
        }
        
        internal static string SampleImageExist {
            get {
                return ResourceManager.GetString("SampleImageExist", resourceCulture);
            }
        }
        
        internal static string SampleImageNotExist {
            get {
                return ResourceManager.GetString("SampleImageNotExist", resourceCulture);
            }
        }
        
        internal static string SampleMultipleDelete {
            get {
                return ResourceManager.GetString("SampleMultipleDelete", resourceCulture);
            }
        }
        
        internal static string Samples {
            get {
                return ResourceManager.GetString("Samples", resourceCulture);
            }
        }
        
        internal static string SamplesCollection {
            get {
                return ResourceManager.GetString("SamplesCollection", resourceCulture);
            }
        }
        
        internal static string SartStopServices {
            get {
                return ResourceManager.GetString("SartStopServices", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        internal static string SaveChangesTitle {
            get {
                return ResourceManager.GetString("SaveChangesTitle", resourceCulture);
            }
        }
        
        internal static string SaveConfig {
            get {
                return ResourceManager.GetString("SaveConfig", resourceCulture);
            }
        }
        
        internal static string SaveContactsProvider {
            get {
                return ResourceManager.GetString("SaveContactsProvider", resourceCulture);
            }
        }
        
        internal static string SaveEntryReuseTip {
            get {
                return ResourceManager.GetString("SaveEntryReuseTip", resourceCulture);
            }
        }
        
        internal static string SaveError {
            get {
                return ResourceManager.GetString("SaveError", resourceCulture);
            }
        }
        
        internal static string SaveFileAs {
            get {
                return ResourceManager.GetString("SaveFileAs", resourceCulture);
            }
        }
        
        internal static string SaveForm {
            get {
                return ResourceManager.GetString("SaveForm", resourceCulture);
            }
        }
        
        internal static string SaveImage {
            get {
                return ResourceManager.GetString("SaveImage", resourceCulture);
            }
        }
        
        internal static string SaveIndexingTemplate {
            get {
                return ResourceManager.GetString("SaveIndexingTemplate", resourceCulture);
            }
        }
        
        internal static string SaveLog {
            get {
                return ResourceManager.GetString("SaveLog", resourceCulture);
            }
        }
        
        internal static string SavePageChanges {
            get {
                return ResourceManager.GetString("SavePageChanges", resourceCulture);
            }
        }
        
        internal static string SaveProjectChanges {
            get {
                return ResourceManager.GetString("SaveProjectChanges", resourceCulture);
            }
        }
        
        internal static string SaveProjectError {
            get {
                return ResourceManager.GetString("SaveProjectError", resourceCulture);
            }
        }
        
        internal static string SaveProjectErrorTitle {
            get {
                return ResourceManager.GetString("SaveProjectErrorTitle", resourceCulture);
            }
        }
        
        internal static string SaveProjectTitle {
            get {
                return ResourceManager.GetString("SaveProjectTitle", resourceCulture);
            }
        }
        
        internal static string SaveScanProfile {
            get {
                return ResourceManager.GetString("SaveScanProfile", resourceCulture);
            }
        }
        
        internal static string SaveServicesProvider {
            get {
                return ResourceManager.GetString("SaveServicesProvider", resourceCulture);
            }
        }
        
        internal static string SaveTemplate {
            get {
                return ResourceManager.GetString("SaveTemplate", resourceCulture);
            }
        }
        
        internal static string SaveTemplateTip {
            get {
                return ResourceManager.GetString("SaveTemplateTip", resourceCulture);
            }
        }
        
        internal static string SaveTip {
            get {
                return ResourceManager.GetString("SaveTip", resourceCulture);
            }
        }
        
        internal static string SaveWorkInstall {
            get {
                return ResourceManager.GetString("SaveWorkInstall", resourceCulture);
            }
        }
        
        internal static string SaveXml {
            get {
                return ResourceManager.GetString("SaveXml", resourceCulture);
            }
        }
        
        internal static string SaveZones {
            get {
                return ResourceManager.GetString("SaveZones", resourceCulture);
            }
        }
        
        internal static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        internal static string Scan {
            get {
                return ResourceManager.GetString("Scan", resourceCulture);
            }
        }
        
        internal static string ScanAdditionalPages {
            get {
                return ResourceManager.GetString("ScanAdditionalPages", resourceCulture);
            }
        }
        
        internal static string ScanBothSides {
            get {
                return ResourceManager.GetString("ScanBothSides", resourceCulture);
            }
        }
        
        internal static string ScanButton {
            get {
                return ResourceManager.GetString("ScanButton", resourceCulture);
            }
        }
        
        internal static string ScanDate {
            get {
                return ResourceManager.GetString("ScanDate", resourceCulture);
            }
        }
        
        internal static string ScanEnableButtonControl {
            get {
                return ResourceManager.GetString("ScanEnableButtonControl", resourceCulture);
            }
        }
        
        internal static string ScanFile {
            get {
                return ResourceManager.GetString("ScanFile", resourceCulture);
            }
        }
        
        internal static string ScanFromFolder {
            get {
                return ResourceManager.GetString("ScanFromFolder", resourceCulture);
            }
        }
        
        internal static string ScanFromWatchedFolder {
            get {
                return ResourceManager.GetString("ScanFromWatchedFolder", resourceCulture);
            }
        }
        
        internal static string ScanMore {
            get {
                return ResourceManager.GetString("ScanMore", resourceCulture);
            }
        }
        
        internal static string ScanMoreTip {
            get {
                return ResourceManager.GetString("ScanMoreTip", resourceCulture);
            }
        }
        
        internal static string Scanner {
            get {
                return ResourceManager.GetString("Scanner", resourceCulture);
            }
        }
        
        internal static string ScannerButtonSettings {
            get {
                return ResourceManager.GetString("ScannerButtonSettings", resourceCulture);
            }
        }
        
        internal static string ScannerButtonSettings0 {
            get {
                return ResourceManager.GetString("ScannerButtonSettings0", resourceCulture);
            }
        }
        
        internal static string ScannerButtonSettingsDesc {
            get {
                return ResourceManager.GetString("ScannerButtonSettingsDesc", resourceCulture);
            }
        }
        
        internal static string ScannerButtonSettingsTitle {
            get {
                return ResourceManager.GetString("ScannerButtonSettingsTitle", resourceCulture);
            }
        }
        
        internal static string ScannerConnectionLost {
            get {
                return ResourceManager.GetString("ScannerConnectionLost", resourceCulture);
            }
        }
        
        internal static string ScannerError {
            get {
                return ResourceManager.GetString("ScannerError", resourceCulture);
            }
        }
        
        internal static string ScannerName {
            get {
                return ResourceManager.GetString("ScannerName", resourceCulture);
            }
        }
        
        internal static string ScannerNameSimple {
            get {
                return ResourceManager.GetString("ScannerNameSimple", resourceCulture);
            }
        }
        
        internal static string ScannerNotConnected {
            get {
                return ResourceManager.GetString("ScannerNotConnected", resourceCulture);
            }
        }
        
        internal static string ScannerNotInitialized {
            get {
                return ResourceManager.GetString("ScannerNotInitialized", resourceCulture);
            }
        }
        
        internal static string ScannerPausing {
            get {
                return ResourceManager.GetString("ScannerPausing", resourceCulture);
            }
        }
        
        internal static string ScannerPlugin {
            get {
                return ResourceManager.GetString("ScannerPlugin", resourceCulture);
            }
        }
        
        internal static string ScannerSelection {
            get {
                return ResourceManager.GetString("ScannerSelection", resourceCulture);
            }
        }
        
        internal static string ScannerSelectionDesc {
            get {
                return ResourceManager.GetString("ScannerSelectionDesc", resourceCulture);
            }
        }
        
        internal static string ScannerSettings {
            get {
                return ResourceManager.GetString("ScannerSettings", resourceCulture);
            }
        }
        
        internal static string ScannerSettings0 {
            get {
                return ResourceManager.GetString("ScannerSettings0", resourceCulture);
            }
        }
        
        internal static string ScannerSettingsTip {
            get {
                return ResourceManager.GetString("ScannerSettingsTip", resourceCulture);
            }
        }
        
        internal static string ScannerSettingsTipTitle {
            get {
                return ResourceManager.GetString("ScannerSettingsTipTitle", resourceCulture);
            }
        }
        
        internal static string ScannerSimulation {
            get {
                return ResourceManager.GetString("ScannerSimulation", resourceCulture);
            }
        }
        
        internal static string Scanning {
            get {
                return ResourceManager.GetString("Scanning", resourceCulture);
            }
        }
        
        internal static string ScanningSide {
            get {
                return ResourceManager.GetString("ScanningSide", resourceCulture);
            }
        }
        
        internal static string ScanningSimple {
            get {
                return ResourceManager.GetString("ScanningSimple", resourceCulture);
            }
        }
        
        internal static string ScanningSummary {
            get {
                return ResourceManager.GetString("ScanningSummary", resourceCulture);
            }
        }
        
        internal static string ScanningWith {
            get {
                return ResourceManager.GetString("ScanningWith", resourceCulture);
            }
        }
        
        internal static string ScanOneSide {
            get {
                return ResourceManager.GetString("ScanOneSide", resourceCulture);
            }
        }
        
        internal static string ScanPageSide {
            get {
                return ResourceManager.GetString("ScanPageSide", resourceCulture);
            }
        }
        
        internal static string ScanSearchResults {
            get {
                return ResourceManager.GetString("ScanSearchResults", resourceCulture);
            }
        }
        
        internal static string ScanSession {
            get {
                return ResourceManager.GetString("ScanSession", resourceCulture);
            }
        }
        
        internal static string ScanSettings {
            get {
                return ResourceManager.GetString("ScanSettings", resourceCulture);
            }
        }
        
        internal static string ScanShortcut {
            get {
                return ResourceManager.GetString("ScanShortcut", resourceCulture);
            }
        }
        
        internal static string ScanShortcuts {
            get {
                return ResourceManager.GetString("ScanShortcuts", resourceCulture);
            }
        }
        
        internal static string ScanShortcutSettings {
            get {
                return ResourceManager.GetString("ScanShortcutSettings", resourceCulture);
            }
        }
        
        internal static string ScanShortcutsTip {
            get {
                return ResourceManager.GetString("ScanShortcutsTip", resourceCulture);
            }
        }
        
        internal static string ScanShortcutsTipTitle {
            get {
                return ResourceManager.GetString("ScanShortcutsTipTitle", resourceCulture);
            }
        }
        
        internal static string ScanShortcutTitle {
            get {
                return ResourceManager.GetString("ScanShortcutTitle", resourceCulture);
            }
        }
        
        internal static string ScanSummaryTitle {
            get {
                return ResourceManager.GetString("ScanSummaryTitle", resourceCulture);
            }
        }
        
        internal static string ScanTip {
            get {
                return ResourceManager.GetString("ScanTip", resourceCulture);
            }
        }
        
        internal static string ScanTipTitle {
            get {
                return ResourceManager.GetString("ScanTipTitle", resourceCulture);
            }
        }
        
        internal static string ScanTo {
            get {
                return ResourceManager.GetString("ScanTo", resourceCulture);
            }
        }
        
        internal static string ScanType {
            get {
                return ResourceManager.GetString("ScanType", resourceCulture);
            }
        }
        
        internal static string ScoreFract {
            get {
                return ResourceManager.GetString("ScoreFract", resourceCulture);
            }
        }
        
        internal static string Screen {
            get {
                return ResourceManager.GetString("Screen", resourceCulture);
            }
        }
        
        internal static string Script {
            get {
                return ResourceManager.GetString("Script", resourceCulture);
            }
        }
        
        internal static string ScriptFiles {
            get {
                return ResourceManager.GetString("ScriptFiles", resourceCulture);
            }
        }
        
        internal static string Scripts {
            get {
                return ResourceManager.GetString("Scripts", resourceCulture);
            }
        }
        
        internal static string ScriptTypeTypeError {
            get {
                return ResourceManager.GetString("ScriptTypeTypeError", resourceCulture);
            }
        }
        
        internal static string ScrollBars {
            get {
                return ResourceManager.GetString("ScrollBars", resourceCulture);
            }
        }
        
        internal static string Sealed {
            get {
                return ResourceManager.GetString("Sealed", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string SearchablePDFToFolder {
            get {
                return ResourceManager.GetString("SearchablePDFToFolder", resourceCulture);
            }
        }
        
        internal static string SearchablePDFToFolderDescription {
            get {
                return ResourceManager.GetString("SearchablePDFToFolderDescription", resourceCulture);
            }
        }
        
        internal static string SearchablePDFToGoogleDrive {
            get {
                return ResourceManager.GetString("SearchablePDFToGoogleDrive", resourceCulture);
            }
        }
        
        internal static string SearchablePDFToGoogleDriveDescription {
            get {
                return ResourceManager.GetString("SearchablePDFToGoogleDriveDescription", resourceCulture);
            }
        }
        
        internal static string SearchArea {
            get {
                return ResourceManager.GetString("SearchArea", resourceCulture);
            }
        }
        
        internal static string SearchAreaDefined {
            get {
                return ResourceManager.GetString("SearchAreaDefined", resourceCulture);
            }
        }
        
        internal static string SearchAreaHintDescr {
            get {
                return ResourceManager.GetString("SearchAreaHintDescr", resourceCulture);
            }
        }
        
        internal static string SearchCriteria {
            get {
                return ResourceManager.GetString("SearchCriteria", resourceCulture);
            }
        }
        
        internal static string SearchFxFormTip {
            get {
                return ResourceManager.GetString("SearchFxFormTip", resourceCulture);
            }
        }
        
        internal static string SearchOnPage {
            get {
                return ResourceManager.GetString("SearchOnPage", resourceCulture);
            }
        }
        
        internal static string SearchResultsCount {
            get {
                return ResourceManager.GetString("SearchResultsCount", resourceCulture);
            }
        }
        
        internal static string SearchResultsListTip {
            get {
                return ResourceManager.GetString("SearchResultsListTip", resourceCulture);
            }
        }
        
        internal static string SearchText {
            get {
                return ResourceManager.GetString("SearchText", resourceCulture);
            }
        }
        
        internal static string SearchTip {
            get {
                return ResourceManager.GetString("SearchTip", resourceCulture);
            }
        }
        
        internal static string SecondsAgo {
            get {
                return ResourceManager.GetString("SecondsAgo", resourceCulture);
            }
        }
        
        internal static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        internal static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        internal static string SegmentationMode {
            get {
                return ResourceManager.GetString("SegmentationMode", resourceCulture);
            }
        }
        
        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        internal static string SelectAGroup {
            get {
                return ResourceManager.GetString("SelectAGroup", resourceCulture);
            }
        }
        
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        internal static string SelectAllMenu {
            get {
                return ResourceManager.GetString("SelectAllMenu", resourceCulture);
            }
        }
        
        internal static string SelectAllTip {
            get {
                return ResourceManager.GetString("SelectAllTip", resourceCulture);
            }
        }
        
        internal static string SelectAllUnselectAll {
            get {
                return ResourceManager.GetString("SelectAllUnselectAll", resourceCulture);
            }
        }
        
        internal static string SelectAnAccount {
            get {
                return ResourceManager.GetString("SelectAnAccount", resourceCulture);
            }
        }
        
        internal static string SelectArea {
            get {
                return ResourceManager.GetString("SelectArea", resourceCulture);
            }
        }
        
        internal static string SelectAreaTip {
            get {
                return ResourceManager.GetString("SelectAreaTip", resourceCulture);
            }
        }
        
        internal static string SelectAuthGroup {
            get {
                return ResourceManager.GetString("SelectAuthGroup", resourceCulture);
            }
        }
        
        internal static string SelectBackupFolder {
            get {
                return ResourceManager.GetString("SelectBackupFolder", resourceCulture);
            }
        }
        
        internal static string SelectBcrTypes {
            get {
                return ResourceManager.GetString("SelectBcrTypes", resourceCulture);
            }
        }
        
        internal static string SelectConfig {
            get {
                return ResourceManager.GetString("SelectConfig", resourceCulture);
            }
        }
        
        internal static string SelectDatabase {
            get {
                return ResourceManager.GetString("SelectDatabase", resourceCulture);
            }
        }
        
        internal static string SelectDataSource {
            get {
                return ResourceManager.GetString("SelectDataSource", resourceCulture);
            }
        }
        
        internal static string SelectDestination {
            get {
                return ResourceManager.GetString("SelectDestination", resourceCulture);
            }
        }
        
        internal static string SelectDocument {
            get {
                return ResourceManager.GetString("SelectDocument", resourceCulture);
            }
        }
        
        internal static string SelectDocumentTypes {
            get {
                return ResourceManager.GetString("SelectDocumentTypes", resourceCulture);
            }
        }
        
        internal static string SelectedItemCount {
            get {
                return ResourceManager.GetString("SelectedItemCount", resourceCulture);
            }
        }
        
        internal static string SelectedPermissions {
            get {
                return ResourceManager.GetString("SelectedPermissions", resourceCulture);
            }
        }
        
        internal static string SelectExportDirectory {
            get {
                return ResourceManager.GetString("SelectExportDirectory", resourceCulture);
            }
        }
        
        internal static string SelectExportFolder {
            get {
                return ResourceManager.GetString("SelectExportFolder", resourceCulture);
            }
        }
        
        internal static string SelectExternal {
            get {
                return ResourceManager.GetString("SelectExternal", resourceCulture);
            }
        }
        
        internal static string SelectField {
            get {
                return ResourceManager.GetString("SelectField", resourceCulture);
            }
        }
        
        internal static string SelectFile {
            get {
                return ResourceManager.GetString("SelectFile", resourceCulture);
            }
        }
        
        internal static string SelectFilter {
            get {
                return ResourceManager.GetString("SelectFilter", resourceCulture);
            }
        }
        
        internal static string SelectFilterSimple {
            get {
                return ResourceManager.GetString("SelectFilterSimple", resourceCulture);
            }
        }
        
        internal static string SelectFirstItem {
            get {
                return ResourceManager.GetString("SelectFirstItem", resourceCulture);
            }
        }
        
        internal static string SelectFolder {
            get {
                return ResourceManager.GetString("SelectFolder", resourceCulture);
            }
        }
    }
}
