namespace GartaTro.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class ResTexts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResTexts() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GartaTro.Resources.ResTexts", typeof(ResTexts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string _1ofN {
            get {
                return ResourceManager.GetString("1ofN", resourceCulture);
            }
        }
        
        internal static string _PerBatch {
            get {
                return ResourceManager.GetString("_PerBatch", resourceCulture);
            }
        }
        
        internal static string A3 {
            get {
                return ResourceManager.GetString("A3", resourceCulture);
            }
        }
        
        internal static string A4 {
            get {
                return ResourceManager.GetString("A4", resourceCulture);
            }
        }
        
        internal static string A5 {
            get {
                return ResourceManager.GetString("A5", resourceCulture);
            }
        }
        
        internal static string A6 {
            get {
                return ResourceManager.GetString("A6", resourceCulture);
            }
        }
        
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string AboutBarcode {
            get {
                return ResourceManager.GetString("AboutBarcode", resourceCulture);
            }
        }
        
        internal static string AboutCopyright {
            get {
                return ResourceManager.GetString("AboutCopyright", resourceCulture);
            }
        }
        
        internal static string AboutDocumentGeneration {
            get {
                return ResourceManager.GetString("AboutDocumentGeneration", resourceCulture);
            }
        }
        
        internal static string AboutExportation {
            get {
                return ResourceManager.GetString("AboutExportation", resourceCulture);
            }
        }
        
        internal static string AboutIRISCopyright {
            get {
                return ResourceManager.GetString("AboutIRISCopyright", resourceCulture);
            }
        }
        
        internal static string AboutTextRecognition {
            get {
                return ResourceManager.GetString("AboutTextRecognition", resourceCulture);
            }
        }
        
        internal static string AboutToBeConnectedTo {
            get {
                return ResourceManager.GetString("AboutToBeConnectedTo", resourceCulture);
            }
        }
        
        internal static string AboveAndAlignedLeftWithKeyword {
            get {
                return ResourceManager.GetString("AboveAndAlignedLeftWithKeyword", resourceCulture);
            }
        }
        
        internal static string AboveAndAlignedRightWithKeyword {
            get {
                return ResourceManager.GetString("AboveAndAlignedRightWithKeyword", resourceCulture);
            }
        }
        
        internal static string AboveAndLeftToKeyword {
            get {
                return ResourceManager.GetString("AboveAndLeftToKeyword", resourceCulture);
            }
        }
        
        internal static string AboveAndRightToKeyword {
            get {
                return ResourceManager.GetString("AboveAndRightToKeyword", resourceCulture);
            }
        }
        
        internal static string AboveKeyword {
            get {
                return ResourceManager.GetString("AboveKeyword", resourceCulture);
            }
        }
        
        internal static string Accept {
            get {
                return ResourceManager.GetString("Accept", resourceCulture);
            }
        }
        
        internal static string AccessError {
            get {
                return ResourceManager.GetString("AccessError", resourceCulture);
            }
        }
        
        internal static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        internal static string Accuracy {
            get {
                return ResourceManager.GetString("Accuracy", resourceCulture);
            }
        }
        
        internal static string AchievementAchievements {
            get {
                return ResourceManager.GetString("AchievementAchievements", resourceCulture);
            }
        }
        
        internal static string AchievementAchievements0 {
            get {
                return ResourceManager.GetString("AchievementAchievements0", resourceCulture);
            }
        }
        
        internal static string AchievementCategory0 {
            get {
                return ResourceManager.GetString("AchievementCategory0", resourceCulture);
            }
        }
        
        internal static string AchievementCategory1 {
            get {
                return ResourceManager.GetString("AchievementCategory1", resourceCulture);
            }
        }
        
        internal static string AchievementCategory2 {
            get {
                return ResourceManager.GetString("AchievementCategory2", resourceCulture);
            }
        }
        
        internal static string AchievementCategory3 {
            get {
                return ResourceManager.GetString("AchievementCategory3", resourceCulture);
            }
        }
        
        internal static string AchievementExport10 {
            get {
                return ResourceManager.GetString("AchievementExport10", resourceCulture);
            }
        }
        
        internal static string AchievementExport100 {
            get {
                return ResourceManager.GetString("AchievementExport100", resourceCulture);
            }
        }
        
        internal static string AchievementExport1000 {
            get {
                return ResourceManager.GetString("AchievementExport1000", resourceCulture);
            }
        }
        
        internal static string AchievementExport1000Done {
            get {
                return ResourceManager.GetString("AchievementExport1000Done", resourceCulture);
            }
        }
        
        internal static string AchievementExport100Done {
            get {
                return ResourceManager.GetString("AchievementExport100Done", resourceCulture);
            }
        }
        
        internal static string AchievementExport10Done {
            get {
                return ResourceManager.GetString("AchievementExport10Done", resourceCulture);
            }
        }
        
        internal static string AchievementExportedPages {
            get {
                return ResourceManager.GetString("AchievementExportedPages", resourceCulture);
            }
        }
        
        internal static string AchievementFirstBatchType {
            get {
                return ResourceManager.GetString("AchievementFirstBatchType", resourceCulture);
            }
        }
        
        internal static string AchievementFirstBatchTypeDone {
            get {
                return ResourceManager.GetString("AchievementFirstBatchTypeDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstCondition {
            get {
                return ResourceManager.GetString("AchievementFirstCondition", resourceCulture);
            }
        }
        
        internal static string AchievementFirstConditionDone {
            get {
                return ResourceManager.GetString("AchievementFirstConditionDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDataSource {
            get {
                return ResourceManager.GetString("AchievementFirstDataSource", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDataSourceDone {
            get {
                return ResourceManager.GetString("AchievementFirstDataSourceDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDocumentExport {
            get {
                return ResourceManager.GetString("AchievementFirstDocumentExport", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDocumentExportDone {
            get {
                return ResourceManager.GetString("AchievementFirstDocumentExportDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDocumentScan {
            get {
                return ResourceManager.GetString("AchievementFirstDocumentScan", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDocumentScanDone {
            get {
                return ResourceManager.GetString("AchievementFirstDocumentScanDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDocumentType {
            get {
                return ResourceManager.GetString("AchievementFirstDocumentType", resourceCulture);
            }
        }
        
        internal static string AchievementFirstDocumentTypeDone {
            get {
                return ResourceManager.GetString("AchievementFirstDocumentTypeDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstExpression {
            get {
                return ResourceManager.GetString("AchievementFirstExpression", resourceCulture);
            }
        }
        
        internal static string AchievementFirstExpressionDone {
            get {
                return ResourceManager.GetString("AchievementFirstExpressionDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstForm {
            get {
                return ResourceManager.GetString("AchievementFirstForm", resourceCulture);
            }
        }
        
        internal static string AchievementFirstFormDone {
            get {
                return ResourceManager.GetString("AchievementFirstFormDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstOperation {
            get {
                return ResourceManager.GetString("AchievementFirstOperation", resourceCulture);
            }
        }
        
        internal static string AchievementFirstOperationDone {
            get {
                return ResourceManager.GetString("AchievementFirstOperationDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstOutputType {
            get {
                return ResourceManager.GetString("AchievementFirstOutputType", resourceCulture);
            }
        }
        
        internal static string AchievementFirstOutputTypeDone {
            get {
                return ResourceManager.GetString("AchievementFirstOutputTypeDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstPageType {
            get {
                return ResourceManager.GetString("AchievementFirstPageType", resourceCulture);
            }
        }
        
        internal static string AchievementFirstPageTypeDone {
            get {
                return ResourceManager.GetString("AchievementFirstPageTypeDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstProject {
            get {
                return ResourceManager.GetString("AchievementFirstProject", resourceCulture);
            }
        }
        
        internal static string AchievementFirstProjectDone {
            get {
                return ResourceManager.GetString("AchievementFirstProjectDone", resourceCulture);
            }
        }
        
        internal static string AchievementFirstScript {
            get {
                return ResourceManager.GetString("AchievementFirstScript", resourceCulture);
            }
        }
        
        internal static string AchievementFirstScriptDone {
            get {
                return ResourceManager.GetString("AchievementFirstScriptDone", resourceCulture);
            }
        }
        
        internal static string AchievementNewAchievement {
            get {
                return ResourceManager.GetString("AchievementNewAchievement", resourceCulture);
            }
        }
        
        internal static string AchievementOutOf {
            get {
                return ResourceManager.GetString("AchievementOutOf", resourceCulture);
            }
        }
        
        internal static string AchievementScan10 {
            get {
                return ResourceManager.GetString("AchievementScan10", resourceCulture);
            }
        }
        
        internal static string AchievementScan100 {
            get {
                return ResourceManager.GetString("AchievementScan100", resourceCulture);
            }
        }
        
        internal static string AchievementScan1000 {
            get {
                return ResourceManager.GetString("AchievementScan1000", resourceCulture);
            }
        }
        
        internal static string AchievementScan1000Done {
            get {
                return ResourceManager.GetString("AchievementScan1000Done", resourceCulture);
            }
        }
        
        internal static string AchievementScan100Done {
            get {
                return ResourceManager.GetString("AchievementScan100Done", resourceCulture);
            }
        }
        
        internal static string AchievementScan10Done {
            get {
                return ResourceManager.GetString("AchievementScan10Done", resourceCulture);
            }
        }
        
        internal static string AchievementScannedPages {
            get {
                return ResourceManager.GetString("AchievementScannedPages", resourceCulture);
            }
        }
        
        internal static string AchievementUserGuideOpened {
            get {
                return ResourceManager.GetString("AchievementUserGuideOpened", resourceCulture);
            }
        }
        
        internal static string AchievementUserGuideOpenedDone {
            get {
                return ResourceManager.GetString("AchievementUserGuideOpenedDone", resourceCulture);
            }
        }
        
        internal static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }
        
        internal static string ActionDoesntBelongToButton {
            get {
                return ResourceManager.GetString("ActionDoesntBelongToButton", resourceCulture);
            }
        }
        
        internal static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }
        
        internal static string ActivateFeatureTip {
            get {
                return ResourceManager.GetString("ActivateFeatureTip", resourceCulture);
            }
        }
        
        internal static string Activation {
            get {
                return ResourceManager.GetString("Activation", resourceCulture);
            }
        }
        
        internal static string ActivationAutoInvite {
            get {
                return ResourceManager.GetString("ActivationAutoInvite", resourceCulture);
            }
        }
        
        internal static string ActivationCode {
            get {
                return ResourceManager.GetString("ActivationCode", resourceCulture);
            }
        }
        
        internal static string ActivationErrAddCurLic0 {
            get {
                return ResourceManager.GetString("ActivationErrAddCurLic0", resourceCulture);
            }
        }
        
        internal static string ActivationErrCheckFeature0 {
            get {
                return ResourceManager.GetString("ActivationErrCheckFeature0", resourceCulture);
            }
        }
        
        internal static string ActivationErrCheckVolume0 {
            get {
                return ResourceManager.GetString("ActivationErrCheckVolume0", resourceCulture);
            }
        }
        
        internal static string ActivationErrClockTampering {
            get {
                return ResourceManager.GetString("ActivationErrClockTampering", resourceCulture);
            }
        }
        
        internal static string ActivationErrCodeMatch {
            get {
                return ResourceManager.GetString("ActivationErrCodeMatch", resourceCulture);
            }
        }
        
        internal static string ActivationErrCommunication0 {
            get {
                return ResourceManager.GetString("ActivationErrCommunication0", resourceCulture);
            }
        }
        
        internal static string ActivationErrCompId0 {
            get {
                return ResourceManager.GetString("ActivationErrCompId0", resourceCulture);
            }
        }
        
        internal static string ActivationErrCompIdLock0 {
            get {
                return ResourceManager.GetString("ActivationErrCompIdLock0", resourceCulture);
            }
        }
        
        internal static string ActivationErrConfigSafenet0 {
            get {
                return ResourceManager.GetString("ActivationErrConfigSafenet0", resourceCulture);
            }
        }

        internal static string ActivationErrCountExhaustedCode
        {
            get
            {
                return ResourceManager.GetString("ActivationErrCountExhaustedCode", resourceCulture);
            }
        }

        internal static string ActivationErrDelPrevLic {
            get {
                return ResourceManager.GetString("ActivationErrDelPrevLic", resourceCulture);
            }
        }
        
        internal static string ActivationErrExhaustedVolume2 {
            get {
                return ResourceManager.GetString("ActivationErrExhaustedVolume2", resourceCulture);
            }
        }
        
        internal static string ActivationErrInitSafenet0 {
            get {
                return ResourceManager.GetString("ActivationErrInitSafenet0", resourceCulture);
            }
        }
        
        internal static string ActivationErrInitVolume0 {
            get {
                return ResourceManager.GetString("ActivationErrInitVolume0", resourceCulture);
            }
        }
        
        internal static string ActivationErrInvActCode {
            get {
                return ResourceManager.GetString("ActivationErrInvActCode", resourceCulture);
            }
        }
        
        internal static string ActivationErrInvLicCode {
            get {
                return ResourceManager.GetString("ActivationErrInvLicCode", resourceCulture);
            }
        }
        
        internal static string ActivationErrNoSafenet {
            get {
                return ResourceManager.GetString("ActivationErrNoSafenet", resourceCulture);
            }
        }
        
        internal static string ActivationError {
            get {
                return ResourceManager.GetString("ActivationError", resourceCulture);
            }
        }

        internal static string ActivationErrOutOfDateActCode {
            get {
                return ResourceManager.GetString("ActivationErrOutOfDateActCode", resourceCulture);
            }
        }

        internal static string ActivationErrOutOfDateLicCode {
            get {
                return ResourceManager.GetString("ActivationErrOutOfDateLicCode", resourceCulture);
            }
        }

        internal static string ActivationErrUpdateVolume0 {
            get {
                return ResourceManager.GetString("ActivationErrUpdateVolume0", resourceCulture);
            }
        }
        
        internal static string ActivationManualInstructions1 {
            get {
                return ResourceManager.GetString("ActivationManualInstructions1", resourceCulture);
            }
        }
        
        internal static string ActivationManualInstructions2 {
            get {
                return ResourceManager.GetString("ActivationManualInstructions2", resourceCulture);
            }
        }
        
        internal static string ActivationManualInstructions3 {
            get {
                return ResourceManager.GetString("ActivationManualInstructions3", resourceCulture);
            }
        }
        
        internal static string ActivationManualInvite {
            get {
                return ResourceManager.GetString("ActivationManualInvite", resourceCulture);
            }
        }
        
        internal static string ActivationOk {
            get {
                return ResourceManager.GetString("ActivationOk", resourceCulture);
            }
        }
        
        internal static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        internal static string ActiveStream {
            get {
                return ResourceManager.GetString("ActiveStream", resourceCulture);
            }
        }
        
        internal static string Activities {
            get {
                return ResourceManager.GetString("Activities", resourceCulture);
            }
        }
        
        internal static string Activity {
            get {
                return ResourceManager.GetString("Activity", resourceCulture);
            }
        }
        
        internal static string ActivityCapture {
            get {
                return ResourceManager.GetString("ActivityCapture", resourceCulture);
            }
        }
        
        internal static string ActivityClassification {
            get {
                return ResourceManager.GetString("ActivityClassification", resourceCulture);
            }
        }
        
        internal static string ActivityDeletion {
            get {
                return ResourceManager.GetString("ActivityDeletion", resourceCulture);
            }
        }
        
        internal static string ActivityDot {
            get {
                return ResourceManager.GetString("ActivityDot", resourceCulture);
            }
        }
        
        internal static string ActivityExportation {
            get {
                return ResourceManager.GetString("ActivityExportation", resourceCulture);
            }
        }
        
        internal static string ActivityGeneration {
            get {
                return ResourceManager.GetString("ActivityGeneration", resourceCulture);
            }
        }
        
        internal static string ActivityIndexing {
            get {
                return ResourceManager.GetString("ActivityIndexing", resourceCulture);
            }
        }
        
        internal static string ActivityParentTypeError {
            get {
                return ResourceManager.GetString("ActivityParentTypeError", resourceCulture);
            }
        }
        
        internal static string ActivityRestarted {
            get {
                return ResourceManager.GetString("ActivityRestarted", resourceCulture);
            }
        }
        
        internal static string ActivityStatusCompleted {
            get {
                return ResourceManager.GetString("ActivityStatusCompleted", resourceCulture);
            }
        }
        
        internal static string ActivityStatusDiscarded {
            get {
                return ResourceManager.GetString("ActivityStatusDiscarded", resourceCulture);
            }
        }
        
        internal static string ActivityStatusInProgress {
            get {
                return ResourceManager.GetString("ActivityStatusInProgress", resourceCulture);
            }
        }
        
        internal static string ActivityStatusOnError {
            get {
                return ResourceManager.GetString("ActivityStatusOnError", resourceCulture);
            }
        }
        
        internal static string ActivityStatusOnErrorNotifyPlural {
            get {
                return ResourceManager.GetString("ActivityStatusOnErrorNotifyPlural", resourceCulture);
            }
        }
        
        internal static string ActivityStatusOnErrorNotifySingular {
            get {
                return ResourceManager.GetString("ActivityStatusOnErrorNotifySingular", resourceCulture);
            }
        }
        
        internal static string ActivityStatusOnHoldNotifyPlural {
            get {
                return ResourceManager.GetString("ActivityStatusOnHoldNotifyPlural", resourceCulture);
            }
        }
        
        internal static string ActivityStatusOnHoldNotifySingular {
            get {
                return ResourceManager.GetString("ActivityStatusOnHoldNotifySingular", resourceCulture);
            }
        }
        
        internal static string ActivityStatusProcessedNotifyPlural {
            get {
                return ResourceManager.GetString("ActivityStatusProcessedNotifyPlural", resourceCulture);
            }
        }
        
        internal static string ActivityStatusProcessedNotifySingular {
            get {
                return ResourceManager.GetString("ActivityStatusProcessedNotifySingular", resourceCulture);
            }
        }
        
        internal static string ActivityStatusReady {
            get {
                return ResourceManager.GetString("ActivityStatusReady", resourceCulture);
            }
        }
        
        internal static string ActivityStatusUnSet {
            get {
                return ResourceManager.GetString("ActivityStatusUnSet", resourceCulture);
            }
        }
        
        internal static string ActivityUpdateError {
            get {
                return ResourceManager.GetString("ActivityUpdateError", resourceCulture);
            }
        }
        
        internal static string ActivityValidation {
            get {
                return ResourceManager.GetString("ActivityValidation", resourceCulture);
            }
        }
        
        internal static string ActualPixel {
            get {
                return ResourceManager.GetString("ActualPixel", resourceCulture);
            }
        }
        
        internal static string ActualSize {
            get {
                return ResourceManager.GetString("ActualSize", resourceCulture);
            }
        }
        
        internal static string Adaptive {
            get {
                return ResourceManager.GetString("Adaptive", resourceCulture);
            }
        }
        
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        internal static string AddAfterTip {
            get {
                return ResourceManager.GetString("AddAfterTip", resourceCulture);
            }
        }
        
        internal static string AddAuthGroup {
            get {
                return ResourceManager.GetString("AddAuthGroup", resourceCulture);
            }
        }
        
        internal static string AddBatchType {
            get {
                return ResourceManager.GetString("AddBatchType", resourceCulture);
            }
        }
        
        internal static string AddCheckMark {
            get {
                return ResourceManager.GetString("AddCheckMark", resourceCulture);
            }
        }
        
        internal static string AddCheckMarkGroup {
            get {
                return ResourceManager.GetString("AddCheckMarkGroup", resourceCulture);
            }
        }
        
        internal static string AddCondition {
            get {
                return ResourceManager.GetString("AddCondition", resourceCulture);
            }
        }
        
        internal static string AddConditionTip {
            get {
                return ResourceManager.GetString("AddConditionTip", resourceCulture);
            }
        }
        
        internal static string AddContactProvider {
            get {
                return ResourceManager.GetString("AddContactProvider", resourceCulture);
            }
        }
        
        internal static string AddContactProviderTip {
            get {
                return ResourceManager.GetString("AddContactProviderTip", resourceCulture);
            }
        }
        
        internal static string AddCounter {
            get {
                return ResourceManager.GetString("AddCounter", resourceCulture);
            }
        }
        
        internal static string AddCounterToFilename {
            get {
                return ResourceManager.GetString("AddCounterToFilename", resourceCulture);
            }
        }
        
        internal static string AddDate {
            get {
                return ResourceManager.GetString("AddDate", resourceCulture);
            }
        }
        
        internal static string AddDateToFilename {
            get {
                return ResourceManager.GetString("AddDateToFilename", resourceCulture);
            }
        }
        
        internal static string AddDestination {
            get {
                return ResourceManager.GetString("AddDestination", resourceCulture);
            }
        }
        
        internal static string AddDestination2Tip {
            get {
                return ResourceManager.GetString("AddDestination2Tip", resourceCulture);
            }
        }
        
        internal static string AddDestinationTip {
            get {
                return ResourceManager.GetString("AddDestinationTip", resourceCulture);
            }
        }
        
        internal static string AddDestinationTitle {
            get {
                return ResourceManager.GetString("AddDestinationTitle", resourceCulture);
            }
        }
        
        internal static string AddDocType {
            get {
                return ResourceManager.GetString("AddDocType", resourceCulture);
            }
        }
        
        internal static string AddDocumentType {
            get {
                return ResourceManager.GetString("AddDocumentType", resourceCulture);
            }
        }
        
        internal static string AddDocumentTypeTip {
            get {
                return ResourceManager.GetString("AddDocumentTypeTip", resourceCulture);
            }
        }
        
        internal static string AddElement {
            get {
                return ResourceManager.GetString("AddElement", resourceCulture);
            }
        }
        
        internal static string AddExpr {
            get {
                return ResourceManager.GetString("AddExpr", resourceCulture);
            }
        }
        
        internal static string AddField {
            get {
                return ResourceManager.GetString("AddField", resourceCulture);
            }
        }
        
        internal static string AddFileName {
            get {
                return ResourceManager.GetString("AddFileName", resourceCulture);
            }
        }
        
        internal static string AddFolderName {
            get {
                return ResourceManager.GetString("AddFolderName", resourceCulture);
            }
        }
        
        internal static string AddFPKey {
            get {
                return ResourceManager.GetString("AddFPKey", resourceCulture);
            }
        }
        
        internal static string AddGroupMembership {
            get {
                return ResourceManager.GetString("AddGroupMembership", resourceCulture);
            }
        }
        
        internal static string AddGroupTip {
            get {
                return ResourceManager.GetString("AddGroupTip", resourceCulture);
            }
        }
        
        internal static string AddHintFormat {
            get {
                return ResourceManager.GetString("AddHintFormat", resourceCulture);
            }
        }
        
        internal static string AddHintLabel {
            get {
                return ResourceManager.GetString("AddHintLabel", resourceCulture);
            }
        }
        
        internal static string AddImage {
            get {
                return ResourceManager.GetString("AddImage", resourceCulture);
            }
        }
        
        internal static string AddImageAsPageBackground {
            get {
                return ResourceManager.GetString("AddImageAsPageBackground", resourceCulture);
            }
        }
        
        internal static string AddImageTo {
            get {
                return ResourceManager.GetString("AddImageTo", resourceCulture);
            }
        }
        
        internal static string AddInput {
            get {
                return ResourceManager.GetString("AddInput", resourceCulture);
            }
        }
        
        internal static string AddInsideTip {
            get {
                return ResourceManager.GetString("AddInsideTip", resourceCulture);
            }
        }
        
        internal static string AddItem {
            get {
                return ResourceManager.GetString("AddItem", resourceCulture);
            }
        }
        
        internal static string AddItemTip {
            get {
                return ResourceManager.GetString("AddItemTip", resourceCulture);
            }
        }
        
        internal static string AddLanguage {
            get {
                return ResourceManager.GetString("AddLanguage", resourceCulture);
            }
        }
        
        internal static string AddLineItem {
            get {
                return ResourceManager.GetString("AddLineItem", resourceCulture);
            }
        }
        
        internal static string AddLineItemTip {
            get {
                return ResourceManager.GetString("AddLineItemTip", resourceCulture);
            }
        }
        
        internal static string AddMailServiceProvider {
            get {
                return ResourceManager.GetString("AddMailServiceProvider", resourceCulture);
            }
        }
        
        internal static string AddMailServiceProviderTip {
            get {
                return ResourceManager.GetString("AddMailServiceProviderTip", resourceCulture);
            }
        }
        
        internal static string AddMember {
            get {
                return ResourceManager.GetString("AddMember", resourceCulture);
            }
        }
        
        internal static string AddMenu {
            get {
                return ResourceManager.GetString("AddMenu", resourceCulture);
            }
        }
        
        internal static string AddNewArea {
            get {
                return ResourceManager.GetString("AddNewArea", resourceCulture);
            }
        }
        
        internal static string AddNewField {
            get {
                return ResourceManager.GetString("AddNewField", resourceCulture);
            }
        }
        
        internal static string AddOperation {
            get {
                return ResourceManager.GetString("AddOperation", resourceCulture);
            }
        }
        
        internal static string AddOptionalFormats {
            get {
                return ResourceManager.GetString("AddOptionalFormats", resourceCulture);
            }
        }
        
        internal static string AddOptionalLabels {
            get {
                return ResourceManager.GetString("AddOptionalLabels", resourceCulture);
            }
        }
        
        internal static string AddPageItemsError {
            get {
                return ResourceManager.GetString("AddPageItemsError", resourceCulture);
            }
        }
        
        internal static string AddPageType {
            get {
                return ResourceManager.GetString("AddPageType", resourceCulture);
            }
        }
        
        internal static string AddPageTypeTip {
            get {
                return ResourceManager.GetString("AddPageTypeTip", resourceCulture);
            }
        }
        
        internal static string AddPermission {
            get {
                return ResourceManager.GetString("AddPermission", resourceCulture);
            }
        }
        
        internal static string AddPlugin {
            get {
                return ResourceManager.GetString("AddPlugin", resourceCulture);
            }
        }
        
        internal static string AddPoints {
            get {
                return ResourceManager.GetString("AddPoints", resourceCulture);
            }
        }
        
        internal static string AddressBook {
            get {
                return ResourceManager.GetString("AddressBook", resourceCulture);
            }
        }
        
        internal static string AddSample {
            get {
                return ResourceManager.GetString("AddSample", resourceCulture);
            }
        }
        
        internal static string AddSampleTip {
            get {
                return ResourceManager.GetString("AddSampleTip", resourceCulture);
            }
        }
        
        internal static string AddServer {
            get {
                return ResourceManager.GetString("AddServer", resourceCulture);
            }
        }
        
        internal static string AddSupplier {
            get {
                return ResourceManager.GetString("AddSupplier", resourceCulture);
            }
        }
        
        internal static string AddTime {
            get {
                return ResourceManager.GetString("AddTime", resourceCulture);
            }
        }
        
        internal static string AddTimestampToFilename {
            get {
                return ResourceManager.GetString("AddTimestampToFilename", resourceCulture);
            }
        }
        
        internal static string AddTip {
            get {
                return ResourceManager.GetString("AddTip", resourceCulture);
            }
        }
        
        internal static string AddToCurrentHint {
            get {
                return ResourceManager.GetString("AddToCurrentHint", resourceCulture);
            }
        }
        
        internal static string AddZone {
            get {
                return ResourceManager.GetString("AddZone", resourceCulture);
            }
        }
        
        internal static string AddZoneTip {
            get {
                return ResourceManager.GetString("AddZoneTip", resourceCulture);
            }
        }
        
        internal static string AddZoneToExtract {
            get {
                return ResourceManager.GetString("AddZoneToExtract", resourceCulture);
            }
        }
        
        internal static string AddZoneToExtractTip {
            get {
                return ResourceManager.GetString("AddZoneToExtractTip", resourceCulture);
            }
        }
        
        internal static string Adjust {
            get {
                return ResourceManager.GetString("Adjust", resourceCulture);
            }
        }
        
        internal static string AdjustBrightness {
            get {
                return ResourceManager.GetString("AdjustBrightness", resourceCulture);
            }
        }
        
        internal static string AdjustBrightnessTip {
            get {
                return ResourceManager.GetString("AdjustBrightnessTip", resourceCulture);
            }
        }
        
        internal static string AdjustContrast {
            get {
                return ResourceManager.GetString("AdjustContrast", resourceCulture);
            }
        }
        
        internal static string AdjustContrastTip {
            get {
                return ResourceManager.GetString("AdjustContrastTip", resourceCulture);
            }
        }
        
        internal static string AdjustTip {
            get {
                return ResourceManager.GetString("AdjustTip", resourceCulture);
            }
        }
        
        internal static string AdminFeatureError {
            get {
                return ResourceManager.GetString("AdminFeatureError", resourceCulture);
            }
        }
        
        internal static string adminFinishInstallTexts {
            get {
                return ResourceManager.GetString("adminFinishInstallTexts", resourceCulture);
            }
        }
        
        internal static string Administrate {
            get {
                return ResourceManager.GetString("Administrate", resourceCulture);
            }
        }
        
        internal static string adminMaintenanceRemoveTexts {
            get {
                return ResourceManager.GetString("adminMaintenanceRemoveTexts", resourceCulture);
            }
        }
        
        internal static string adminMaintenanceRepairTexts {
            get {
                return ResourceManager.GetString("adminMaintenanceRepairTexts", resourceCulture);
            }
        }
        
        internal static string Adresse {
            get {
                return ResourceManager.GetString("Adresse", resourceCulture);
            }
        }
        
        internal static string Advanced {
            get {
                return ResourceManager.GetString("Advanced", resourceCulture);
            }
        }
        
        internal static string AdvancedHighlight {
            get {
                return ResourceManager.GetString("AdvancedHighlight", resourceCulture);
            }
        }
        
        internal static string AdvancedHighlightToolTip {
            get {
                return ResourceManager.GetString("AdvancedHighlightToolTip", resourceCulture);
            }
        }
        
        internal static string AdvancedOptions {
            get {
                return ResourceManager.GetString("AdvancedOptions", resourceCulture);
            }
        }
        
        internal static string AdvancedParameters {
            get {
                return ResourceManager.GetString("AdvancedParameters", resourceCulture);
            }
        }
        
        internal static string AdvancedSimple {
            get {
                return ResourceManager.GetString("AdvancedSimple", resourceCulture);
            }
        }
        
        internal static string AgeAtDocumentDelivery {
            get {
                return ResourceManager.GetString("AgeAtDocumentDelivery", resourceCulture);
            }
        }
        
        internal static string Align {
            get {
                return ResourceManager.GetString("Align", resourceCulture);
            }
        }
        
        internal static string AlignBottom {
            get {
                return ResourceManager.GetString("AlignBottom", resourceCulture);
            }
        }
        
        internal static string AlignBottomTip {
            get {
                return ResourceManager.GetString("AlignBottomTip", resourceCulture);
            }
        }
    }
}
