namespace GartaTro.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    internal partial class ResTexts {
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chinois traditionnel.
        /// </summary>
        internal static string TraditionalChinese {
            get {
                return ResourceManager.GetString("TraditionalChinese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séquence.
        /// </summary>
        internal static string Train {
            get {
                return ResourceManager.GetString("Train", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à :Button:.
        /// </summary>
        internal static string TransformButtonInMenuItem {
            get {
                return ResourceManager.GetString("TransformButtonInMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à :MenuItem:.
        /// </summary>
        internal static string TransformMenuItemInButton {
            get {
                return ResourceManager.GetString("TransformMenuItemInButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Période d'évaluation expirée.
        /// </summary>
        internal static string TrialExpired {
            get {
                return ResourceManager.GetString("TrialExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jours restants de la période d&apos;évaluation.
        /// </summary>
        internal static string TrialTitlePlur {
            get {
                return ResourceManager.GetString("TrialTitlePlur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jour de la période d&apos;évaluation restant.
        /// </summary>
        internal static string TrialTitleSing {
            get {
                return ResourceManager.GetString("TrialTitleSing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il reste {0} jours de la période d&apos;évaluation. L&apos;expiration de cette période entraînera l&apos;arrêt définitif du logiciel. Veuillez saisir votre numéro de série ou
        ///acceder à la page pour l&apos;activation {1}.
        /// </summary>
        internal static string TrialWarningPlural0 {
            get {
                return ResourceManager.GetString("TrialWarningPlural0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il reste 1 jour de la période d&apos;évaluation. L&apos;expiration de cette période entraînera l&apos;arrêt définitif du logiciel. Veuillez saisir votre numéro de série ou accéd
        ///ez à la page pour l&apos;activation {0}.
        /// </summary>
        internal static string TrialWarningSingular0 {
            get {
                return ResourceManager.GetString("TrialWarningSingular0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trigger.
        /// </summary>
        internal static string Trigger {
            get {
                return ResourceManager.GetString("Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur.
        /// </summary>
        internal static string TrueColor {
            get {
                return ResourceManager.GetString("TrueColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Essais d&apos;accès aux fichiers :.
        /// </summary>
        internal static string TryAccess {
            get {
                return ResourceManager.GetString("TryAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} nouveau(x) essai(s).
        /// </summary>
        internal static string tryAgainTexts {
            get {
                return ResourceManager.GetString("tryAgainTexts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Essais de déplacement du fichier :.
        /// </summary>
        internal static string TryMove {
            get {
                return ResourceManager.GetString("TryMove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Essais de lecture du fichier :.
        /// </summary>
        internal static string TryRead {
            get {
                return ResourceManager.GetString("TryRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Essais d&apos;écriture du fichier :.
        /// </summary>
        internal static string TryWrite {
            get {
                return ResourceManager.GetString("TryWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Deux pages.
        /// </summary>
        internal static string TwoPages {
            get {
                return ResourceManager.GetString("TwoPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les documents qui n&apos;affectent pas les paramètres du format sont rassemblés en Tet.
        /// </summary>
        internal static string TwoPagesTip {
            get {
                return ResourceManager.GetString("TwoPagesTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clé liée à l&apos;extension de fichier TXT.
        /// </summary>
        internal static string TXTFileTypeSettings {
            get {
                return ResourceManager.GetString("TXTFileTypeSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de message.
        /// </summary>
        internal static string TypeMessage {
            get {
                return ResourceManager.GetString("TypeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type MIME incorrect.
        /// </summary>
        internal static string TypeMismatch {
            get {
                return ResourceManager.GetString("TypeMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Simple.
        /// </summary>
        internal static string TypeSimple {
            get {
                return ResourceManager.GetString("TypeSimple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uid non défini.
        /// </summary>
        internal static string UidNotSet {
            get {
                return ResourceManager.GetString("UidNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de verrouiller le lot : {0}.
        /// </summary>
        internal static string UnableLockBatch {
            get {
                return ResourceManager.GetString("UnableLockBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de verrouiller le projet.
        /// </summary>
        internal static string UnableLockProject {
            get {
                return ResourceManager.GetString("UnableLockProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de créer le chemin d&apos;accès, nom de fichier invalid ou accès refusé.
        ///</summary>
        internal static string UnableToCreatePathWithDetail {
            get {
                return ResourceManager.GetString("UnableToCreatePathWithDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de charger le module {0}.
        /// </summary>
        internal static string UnableToLoadModule {
            get {
                return ResourceManager.GetString("UnableToLoadModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de fusionner les faces des documents. Vérifiez si les options de traitement des doublons sont activées et si le programme a été bien configuré.
        /// </summary>
        internal static string UnableToMerge {
            get {
                return ResourceManager.GetString("UnableToMerge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de déverrouiller le lot.
        /// </summary>
        internal static string UnableUnlockBatch {
            get {
                return ResourceManager.GetString("UnableUnlockBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désaffecter le groupe utilisateur.
        /// </summary>
        internal static string UnassignGroup {
            get {
                return ResourceManager.GetString("UnassignGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désaffecter le groupe utilisateur de ce lot.
        /// </summary>
        internal static string UnassignGroupTip {
            get {
                return ResourceManager.GetString("UnassignGroupTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accès refusé au fichier.
        /// </summary>
        internal static string UnauthorizedAccess {
            get {
                return ResourceManager.GetString("UnauthorizedAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autorisation refusée.
        /// </summary>
        internal static string UnauthorizedAccess0 {
            get {
                return ResourceManager.GetString("UnauthorizedAccess0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur {0} est inaccessible.
        /// </summary>
        internal static string UnavailableServer {
            get {
                return ResourceManager.GetString("UnavailableServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de démarrer la numérisation.
        /// </summary>
        internal static string UnbaleToStartScan {
            get {
                return ResourceManager.GetString("UnbaleToStartScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décocher.
        /// </summary>
        internal static string Uncheck {
            get {
                return ResourceManager.GetString("Uncheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non compressé.
        /// </summary>
        internal static string Uncompressed {
            get {
                return ResourceManager.GetString("Uncompressed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler la suppression.
        /// </summary>
        internal static string Undelete {
            get {
                return ResourceManager.GetString("Undelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler la suppression du document.
        /// </summary>
        internal static string UndeleteTip {
            get {
                return ResourceManager.GetString("UndeleteTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souligné.
        /// </summary>
        internal static string Underlined {
            get {
                return ResourceManager.GetString("Underlined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        internal static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler re-lecture OCR.
        /// </summary>
        internal static string UndoRescan {
            get {
                return ResourceManager.GetString("UndoRescan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler le résultat de la relecture optique OCR.
        /// </summary>
        internal static string UndoRescanTip {
            get {
                return ResourceManager.GetString("UndoRescanTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler étape précédente des modifications effectuées.
        /// </summary>
        internal static string UndoTip {
            get {
                return ResourceManager.GetString("UndoTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désinstaller le logiciel.
        /// </summary>
        internal static string UninstallTitle {
            get {
                return ResourceManager.GetString("UninstallTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unités.
        /// </summary>
        internal static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Secondes.
        /// </summary>
        internal static string UnitSeconds {
            get {
                return ResourceManager.GetString("UnitSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Culture non reconnue {0}.
        /// </summary>
        internal static string UnknownCulture {
            get {
                return ResourceManager.GetString("UnknownCulture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Illimité.
        /// </summary>
        internal static string Unlimited {
            get {
                return ResourceManager.GetString("Unlimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vitesse illimitée.
        /// </summary>
        internal static string UnlimitedSpeed {
            get {
                return ResourceManager.GetString("UnlimitedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Licence d&apos;utilisation en volume illimité.
        ///.
        /// </summary>
        internal static string UnlimitedVolumeLicenseStatus {
            get {
                return ResourceManager.GetString("UnlimitedVolumeLicenseStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déverrouiller.
        /// </summary>
        internal static string Unlock {
            get {
                return ResourceManager.GetString("Unlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déverrouiller le lot.
        /// </summary>
        internal static string UnlockBatch {
            get {
                return ResourceManager.GetString("UnlockBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de déverrouiller le lot :
        ///{0}.
        /// </summary>
        internal static string UnlockBatchError {
            get {
                return ResourceManager.GetString("UnlockBatchError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déverrouiller le lot en sélection.
        /// </summary>
        internal static string UnlockBatchTip {
            get {
                return ResourceManager.GetString("UnlockBatchTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de déverrouiller le projet : {0}.
        /// </summary>
        internal static string UnlockProjectError {
            get {
                return ResourceManager.GetString("UnlockProjectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non reconnu (caractère inconnu).
        /// </summary>
        internal static string Unrecognized {
            get {
                return ResourceManager.GetString("Unrecognized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caractère non reconnu.
        /// </summary>
        internal static string UnrecognizedChar {
            get {
                return ResourceManager.GetString("UnrecognizedChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caractère non reconnu
        ///    (effacé lors du retypage).
        /// </summary>
        internal static string UnrecognizedCharTip {
            get {
                return ResourceManager.GetString("UnrecognizedCharTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désélectionner tout.
        /// </summary>
        internal static string UnselectAll {
            get {
                return ResourceManager.GetString("UnselectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordre original des documents.
        /// </summary>
        internal static string Unsorted {
            get {
                return ResourceManager.GetString("Unsorted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce script était approuvé sous une version précédente du logiciel.
        ///.
        /// </summary>
        internal static string UntrustedScript {
            get {
                return ResourceManager.GetString("UntrustedScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ,exécuter quand même ?
        /// </summary>
        internal static string UntrustedScriptQuestion {
            get {
                return ResourceManager.GetString("UntrustedScriptQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification du script.
        /// </summary>
        internal static string UntrustedScriptQuestionTitle {
            get {
                return ResourceManager.GetString("UntrustedScriptQuestionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour.
        /// </summary>
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier de message compatible, introuvable. Merci de vérifier que le fichier se trouve dans le même répertoire que le programme de mise à jour..
        /// </summary>
        internal static string UpdateAgentMessageNotFound {
            get {
                return ResourceManager.GetString("UpdateAgentMessageNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléchargement terminé.
        /// </summary>
        internal static string UpdateDownloadFinished {
            get {
                return ResourceManager.GetString("UpdateDownloadFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez modifier cette valeur depuis l&apos;onglet panneau structure..
        /// </summary>
        internal static string UpdateFieldValueTip {
            get {
                return ResourceManager.GetString("UpdateFieldValueTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La mise à jour est prête.
        /// </summary>
        internal static string UpdateReady {
            get {
                return ResourceManager.GetString("UpdateReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous la télécharger maintenant?.
        /// </summary>
        internal static string UpdateReadyQuestion {
            get {
                return ResourceManager.GetString("UpdateReadyQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La mise à jour est prête à être installée.
        /// </summary>
        internal static string UpdateReadyToInstall {
            get {
                return ResourceManager.GetString("UpdateReadyToInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mises à jour.
        /// </summary>
        internal static string Updates {
            get {
                return ResourceManager.GetString("Updates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres de la mise à jour.
        /// </summary>
        internal static string UpdateSettings {
            get {
                return ResourceManager.GetString("UpdateSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour de la base: {0} nouveau(x) documents...
        ///.
        /// </summary>
        internal static string updateTextTexts {
            get {
                return ResourceManager.GetString("updateTextTexts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mises à jour automatiques du logiciel..
        /// </summary>
        internal static string UpdateTip {
            get {
                return ResourceManager.GetString("UpdateTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour.
        /// </summary>
        internal static string Upgrade {
            get {
                return ResourceManager.GetString("Upgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger une mise à jour de votre logiciel..
        /// </summary>
        internal static string UpgradeTip {
            get {
                return ResourceManager.GetString("UpgradeTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléchargement en cours.
        /// </summary>
        internal static string Uploading {
            get {
                return ResourceManager.GetString("Uploading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se connecter avec un autre compte.
        /// </summary>
        internal static string UseAnotherAccount {
            get {
                return ResourceManager.GetString("UseAnotherAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser le séparateur Barcode.
        /// </summary>
        internal static string UseAsBtcSeparator {
            get {
                return ResourceManager.GetString("UseAsBtcSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser seulement comme séparateur.
        /// </summary>
        internal static string UseAsDocSeparator {
            get {
                return ResourceManager.GetString("UseAsDocSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser des colonnes à la place de cadres.
        /// </summary>
        internal static string UseColumnsInsteadOfFrames {
            get {
                return ResourceManager.GetString("UseColumnsInsteadOfFrames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser un point.
        /// </summary>
        internal static string UseDot {
            get {
                return ResourceManager.GetString("UseDot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser toute la page comme zone de reconnaissance.
        /// </summary>
        internal static string UseFullPageZone {
            get {
                return ResourceManager.GetString("UseFullPageZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser les zones En-tête / Pied de page à la place du document.
        /// </summary>
        internal static string UseHeadFoot {
            get {
                return ResourceManager.GetString("UseHeadFoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Drivers ODBC.
        /// </summary>
        internal static string UseOdbc {
            get {
                return ResourceManager.GetString("UseOdbc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur.
        /// </summary>
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opération annulée par l&apos;utilisateur.
        /// </summary>
        internal static string UserCancelled {
            get {
                return ResourceManager.GetString("UserCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type spécifié n&apos;est pas une UserCollection..
        /// </summary>
        internal static string UserCollectionTypeError {
            get {
                return ResourceManager.GetString("UserCollectionTypeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        internal static string UserDescription {
            get {
                return ResourceManager.GetString("UserDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue s&apos;est produite..
        /// </summary>
        internal static string UserException {
            get {
                return ResourceManager.GetString("UserException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer RIA (Recompose Intelligence Artificielle).
        /// </summary>
        internal static string UserIntelligence {
            get {
                return ResourceManager.GetString("UserIntelligence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser le mécanisme de reconnaissance faisant appel à la segmentation des caractères..
        /// </summary>
        internal static string UserIntelligenceTip {
            get {
                return ResourceManager.GetString("UserIntelligenceTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier seulement les couleurs de l&apos;interface.
        /// </summary>
        internal static string UserLanguageColorChange {
            get {
                return ResourceManager.GetString("UserLanguageColorChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Login.
        /// </summary>
        internal static string UserLogin {
            get {
                return ResourceManager.GetString("UserLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des utilisateurs.
        /// </summary>
        internal static string UserManagement {
            get {
                return ResourceManager.GetString("UserManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;utilisateur.
        /// </summary>
        internal static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur.
        /// </summary>
        internal static string UsernameSimple {
            get {
                return ResourceManager.GetString("UsernameSimple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de revenir en arrière pour ce projet (première version du projet).
        ///.
        /// </summary>
        internal static string UserProjectFirstVersionError {
            get {
                return ResourceManager.GetString("UserProjectFirstVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de passer à la prochaine version pour ce projet (dernière version du projet)..
        /// </summary>
        internal static string UserProjectLastVersionError {
            get {
                return ResourceManager.GetString("UserProjectLastVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateurs.
        /// </summary>
        internal static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptes d&apos;utilisateurs et groupes.
        /// </summary>
        internal static string UserSettingsTitle {
            get {
                return ResourceManager.GetString("UserSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur &quot;{0}&quot; a été modifié avec succès..
        /// </summary>
        internal static string UserSuccessfullyChanged {
            get {
                return ResourceManager.GetString("UserSuccessfullyChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type d&apos;objet n&apos;est pas du type User..
        /// </summary>
        internal static string UserTypeError {
            get {
                return ResourceManager.GetString("UserTypeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue s&apos;est produite..
        /// </summary>
        internal static string UserUnknownError {
            get {
                return ResourceManager.GetString("UserUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SSL.
        /// </summary>
        internal static string UseSSL {
            get {
                return ResourceManager.GetString("UseSSL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisez l&apos;authentification SSL.
        /// </summary>
        internal static string UseSslSimple {
            get {
                return ResourceManager.GetString("UseSslSimple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisez un mot de passe fort (autant de caractères que possible, contenant des chiffres, des lettres miniscules et majuscules, des symboles).
        /// </summary>
        internal static string UseStrongPassword {
            get {
                return ResourceManager.GetString("UseStrongPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Littéral.
        /// </summary>
        internal static string UsingLiteral {
            get {
                return ResourceManager.GetString("UsingLiteral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opérateur.
        /// </summary>
        internal static string UsingOperator {
            get {
                return ResourceManager.GetString("UsingOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tampon.
        /// </summary>
        internal static string UsingStamp {
            get {
                return ResourceManager.GetString("UsingStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Variable.
        /// </summary>
        internal static string UsingVariable {
            get {
                return ResourceManager.GetString("UsingVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de sécurité, assurance sociale..
        /// </summary>
        internal static string USSocialSecurity {
            get {
                return ResourceManager.GetString("USSocialSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider.
        /// </summary>
        internal static string Validate {
            get {
                return ResourceManager.GetString("Validate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validé par l&apos;utilisateur {0}.
        /// </summary>
        internal static string ValidatedByUser0 {
            get {
                return ResourceManager.GetString("ValidatedByUser0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de validation.
        /// </summary>
        internal static string ValidationDate {
            get {
                return ResourceManager.GetString("ValidationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La variable {1} ne peut pas être vide.
        /// </summary>
        internal static string ValidationErrorWorkspaceNameNull {
            get {
                return ResourceManager.GetString("ValidationErrorWorkspaceNameNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le dossier d&apos;espace ne peut pas contenir d&apos;espaces... Il s&apos;est créé : &quot;{0}&quot;..
        /// </summary>
        internal static string ValidationWorkspaceNameSpaceError {
            get {
                return ResourceManager.GetString("ValidationWorkspaceNameSpaceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validité.
        /// </summary>
        internal static string Validity {
            get {
                return ResourceManager.GetString("Validity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur.
        /// </summary>
        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs.
        /// </summary>
        internal static string Values {
            get {
                return ResourceManager.GetString("Values", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Variable.
        /// </summary>
        internal static string Variable {
            get {
                return ResourceManager.GetString("Variable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(BatchCount)%.
        /// </summary>
        internal static string VariableBatchCount {
            get {
                return ResourceManager.GetString("VariableBatchCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(BatchCounter)%.
        /// </summary>
        internal static string VariableBatchCounter {
            get {
                return ResourceManager.GetString("VariableBatchCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(BatchIndex)%.
        /// </summary>
        internal static string VariableBatchIndex {
            get {
                return ResourceManager.GetString("VariableBatchIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(BatchIsExported)%.
        /// </summary>
        internal static string VariableBatchIsExported {
            get {
                return ResourceManager.GetString("VariableBatchIsExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(BatchName)%.
        /// </summary>
        internal static string VariableBatchName {
            get {
                return ResourceManager.GetString("VariableBatchName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(BatchType)%.
        /// </summary>
        internal static string VariableBatchType {
            get {
                return ResourceManager.GetString("VariableBatchType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(DocumentCount)%.
        /// </summary>
        internal static string VariableDocumentCount {
            get {
                return ResourceManager.GetString("VariableDocumentCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(DocumentCounter)%.
        /// </summary>
        internal static string VariableDocumentCounter {
            get {
                return ResourceManager.GetString("VariableDocumentCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(DocumentGuid)%.
        /// </summary>
        internal static string VariableDocumentGuid {
            get {
                return ResourceManager.GetString("VariableDocumentGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(DocumentIndex)%.
        /// </summary>
        internal static string VariableDocumentIndex {
            get {
                return ResourceManager.GetString("VariableDocumentIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(DocumentIsExported)%.
        /// </summary>
        internal static string VariableDocumentIsExported {
            get {
                return ResourceManager.GetString("VariableDocumentIsExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(DocumentName)%.
        /// </summary>
        internal static string VariableDocumentName {
            get {
                return ResourceManager.GetString("VariableDocumentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(DocumentType)%.
        /// </summary>
        internal static string VariableDocumentType {
            get {
                return ResourceManager.GetString("VariableDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(+)%.
        /// </summary>
        internal static string VariableField {
            get {
                return ResourceManager.GetString("VariableField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(FieldsHeader+)%.
        /// </summary>
        internal static string VariableFieldsHeader {
            get {
                return ResourceManager.GetString("VariableFieldsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(FieldsValues)%.
        /// </summary>
        internal static string VariableFieldsValues {
            get {
                return ResourceManager.GetString("VariableFieldsValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageBpp)%.
        /// </summary>
        internal static string VariableImageBpp {
            get {
                return ResourceManager.GetString("VariableImageBpp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageCount)% ou %(ImagesCount)% (qui retourne le même résultat).
        /// </summary>
        internal static string VariableImageCount {
            get {
                return ResourceManager.GetString("VariableImageCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageFingerPrint)%.
        /// </summary>
        internal static string VariableImageFingerPrint {
            get {
                return ResourceManager.GetString("VariableImageFingerPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageFront)%.
        /// </summary>
        internal static string VariableImageFront {
            get {
                return ResourceManager.GetString("VariableImageFront", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageHeight)%.
        /// </summary>
        internal static string VariableImageHeight {
            get {
                return ResourceManager.GetString("VariableImageHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIndex)% ou %(Index)%.
        /// </summary>
        internal static string VariableImageIndex {
            get {
                return ResourceManager.GetString("VariableImageIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsBest)%.
        /// </summary>
        internal static string VariableImageIsBest {
            get {
                return ResourceManager.GetString("VariableImageIsBest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsBitonal)%.
        /// </summary>
        internal static string VariableImageIsBitonal {
            get {
                return ResourceManager.GetString("VariableImageIsBitonal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsBlank)%.
        /// </summary>
        internal static string VariableImageIsBlank {
            get {
                return ResourceManager.GetString("VariableImageIsBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsChecked)%.
        /// </summary>
        internal static string VariableImageIsChecked {
            get {
                return ResourceManager.GetString("VariableImageIsChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsGrayscale)%.
        /// </summary>
        internal static string VariableImageIsGrayscale {
            get {
                return ResourceManager.GetString("VariableImageIsGrayscale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsLandscape)%.
        /// </summary>
        internal static string VariableImageIsLandscape {
            get {
                return ResourceManager.GetString("VariableImageIsLandscape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsOriginal)%.
        /// </summary>
        internal static string VariableImageIsOriginal {
            get {
                return ResourceManager.GetString("VariableImageIsOriginal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsPortrait)%.
        /// </summary>
        internal static string VariableImageIsPortrait {
            get {
                return ResourceManager.GetString("VariableImageIsPortrait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsTrueColor)%.
        /// </summary>
        internal static string VariableImageIsTrueColor {
            get {
                return ResourceManager.GetString("VariableImageIsTrueColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageIsVisible)%.
        /// </summary>
        internal static string VariableImageIsVisible {
            get {
                return ResourceManager.GetString("VariableImageIsVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageRear)%.
        /// </summary>
        internal static string VariableImageRear {
            get {
                return ResourceManager.GetString("VariableImageRear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageResolution)%.
        /// </summary>
        internal static string VariableImageResolution {
            get {
                return ResourceManager.GetString("VariableImageResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageSize)%.
        /// </summary>
        internal static string VariableImageSize {
            get {
                return ResourceManager.GetString("VariableImageSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageTitleDetected)%.
        /// </summary>
        internal static string VariableImageTitleDetected {
            get {
                return ResourceManager.GetString("VariableImageTitleDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(ImageWidth)%.
        /// </summary>
        internal static string VariableImageWidth {
            get {
                return ResourceManager.GetString("VariableImageWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(Barcode)% (variable spéciale).
        /// </summary>
        internal static string VariableInputBarcode {
            get {
                return ResourceManager.GetString("VariableInputBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InputExtension)%.
        /// </summary>
        internal static string VariableInputExtension {
            get {
                return ResourceManager.GetString("VariableInputExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InputFileName)%.
        /// </summary>
        internal static string VariableInputFileName {
            get {
                return ResourceManager.GetString("VariableInputFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InputFolder)%.
        /// </summary>
        internal static string VariableInputFolder {
            get {
                return ResourceManager.GetString("VariableInputFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InputIsDuplex)%.
        /// </summary>
        internal static string VariableInputIsDuplex {
            get {
                return ResourceManager.GetString("VariableInputIsDuplex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InputPageIndex)%.
        /// </summary>
        internal static string VariableInputPageIndex {
            get {
                return ResourceManager.GetString("VariableInputPageIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InputPath)%.
        /// </summary>
        internal static string VariableInputPath {
            get {
                return ResourceManager.GetString("VariableInputPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InternalUseOnly)%.
        /// </summary>
        internal static string VariableInternalUseOnly {
            get {
                return ResourceManager.GetString("VariableInternalUseOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvBankAccount)% = %(InvoiceBankAccount)%.
        /// </summary>
        internal static string VariableInvoiceBankAccount {
            get {
                return ResourceManager.GetString("VariableInvoiceBankAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvBankBarCode)% = %(InvoiceBankBarCode)%.
        /// </summary>
        internal static string VariableInvoiceBankBarCode {
            get {
                return ResourceManager.GetString("VariableInvoiceBankBarCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCategory)% ou %(FactCategory)%.
        /// </summary>
        internal static string VariableInvoiceCategory {
            get {
                return ResourceManager.GetString("VariableInvoiceCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCharges)% = %(InvCharges)%.
        /// </summary>
        internal static string VariableInvoiceCharges {
            get {
                return ResourceManager.GetString("VariableInvoiceCharges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCountry)% ou %(FactCountry)%.
        /// </summary>
        internal static string VariableInvoiceCountry {
            get {
                return ResourceManager.GetString("VariableInvoiceCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCurrency)% ou %(FactCurrency)%.
        /// </summary>
        internal static string VariableInvoiceCurrency {
            get {
                return ResourceManager.GetString("VariableInvoiceCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCustomField1)% = %(InvCustomField1)%.
        /// </summary>
        internal static string VariableInvoiceCustomField1 {
            get {
                return ResourceManager.GetString("VariableInvoiceCustomField1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCustomField2)% = %(InvCustomField2)%.
        /// </summary>
        internal static string VariableInvoiceCustomField2 {
            get {
                return ResourceManager.GetString("VariableInvoiceCustomField2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCustomField3)% = %(InvCustomField3)%.
        /// </summary>
        internal static string VariableInvoiceCustomField3 {
            get {
                return ResourceManager.GetString("VariableInvoiceCustomField3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCustomField4)% = %(InvCustomField4)%.
        /// </summary>
        internal static string VariableInvoiceCustomField4 {
            get {
                return ResourceManager.GetString("VariableInvoiceCustomField4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCustomField5)% = %(InvCustomField5)%.
        /// </summary>
        internal static string VariableInvoiceCustomField5 {
            get {
                return ResourceManager.GetString("VariableInvoiceCustomField5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceCustomField6)% = %(InvCustomField6)%.
        /// </summary>
        internal static string VariableInvoiceCustomField6 {
            get {
                return ResourceManager.GetString("VariableInvoiceCustomField6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceDate)% = %(InvDate)%.
        /// </summary>
        internal static string VariableInvoiceDate {
            get {
                return ResourceManager.GetString("VariableInvoiceDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceDiscount)% = %(InvDiscount)%.
        /// </summary>
        internal static string VariableInvoiceDiscount {
            get {
                return ResourceManager.GetString("VariableInvoiceDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceDueDate)% = %(InvDueDate)%.
        /// </summary>
        internal static string VariableInvoiceDueDate {
            get {
                return ResourceManager.GetString("VariableInvoiceDueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceExtraCharges1)% = %(InvExtraCharges1)%.
        /// </summary>
        internal static string VariableInvoiceExtraCharges1 {
            get {
                return ResourceManager.GetString("VariableInvoiceExtraCharges1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceExtraCharges2)% = %(InvExtraCharges2)%.
        /// </summary>
        internal static string VariableInvoiceExtraCharges2 {
            get {
                return ResourceManager.GetString("VariableInvoiceExtraCharges2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceExtraCharges3)% = %(InvExtraCharges3)%.
        /// </summary>
        internal static string VariableInvoiceExtraCharges3 {
            get {
                return ResourceManager.GetString("VariableInvoiceExtraCharges3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceIBAN)% = %(InvIBAN)%.
        /// </summary>
        internal static string VariableInvoiceIBAN {
            get {
                return ResourceManager.GetString("VariableInvoiceIBAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceISRCode)% = %(InvISR)%.
        /// </summary>
        internal static string VariableInvoiceISRCode {
            get {
                return ResourceManager.GetString("VariableInvoiceISRCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceKIDNumber)% = %(InvKID)%.
        /// </summary>
        internal static string VariableInvoiceKIDNumber {
            get {
                return ResourceManager.GetString("VariableInvoiceKIDNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsArticleNumber)% = %(InvLineItemsArticleNumber)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsArticleNumber {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsArticleNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsCostCenter)% = %(InvLineItemsCenter)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsCostCenter {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsCostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsDescription)% = %(InvLineItemsDescription)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsDescription {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsDiscount)% = %(InvLineItemsDiscount)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsDiscount {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsDiscountRate)% = %(InvLineItemsDiscountRate)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsDiscountRate {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsDiscountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsExtraCharges)% = %(InvLineItemsExtraCharges)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsExtraCharges {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsExtraCharges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsGLAccount)% = %(InvLineItemsGLAccount)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsGLAccount {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsGLAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsNumber)% = %(InvLineItemsNumber)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsNumber {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsOrderItem)% = %(InvLineItemsOrderItem)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsOrderItem {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsOrderItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsOrderNumber)% = %(InvLineItemsOrderNumber)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsOrderNumber {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsOrderNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsPricingUnit)% = %(InvLineItemsPricingUnit)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsPricingUnit {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsPricingUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsQuantity)% = %(InvLineItemsQuantity)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsQuantity {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsQuantityUnit)% = %(InvLineItemsQuantityUnit)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsQuantityUnit {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsQuantityUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsTotalPrice)% = %(InvLineItemsTotalPrice)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsTotalPrice {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsTotalPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceLineItemsUnitPrice)% = %(InvLineItemsUnitPrice)%.
        /// </summary>
        internal static string VariableInvoiceLineItemsUnitPrice {
            get {
                return ResourceManager.GetString("VariableInvoiceLineItemsUnitPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceNetAmount)% = %(InvNetAmount)%.
        /// </summary>
        internal static string VariableInvoiceNetAmount {
            get {
                return ResourceManager.GetString("VariableInvoiceNetAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceNetAmount2)% = %(InvNetAmount2)%.
        /// </summary>
        internal static string VariableInvoiceNetAmount2 {
            get {
                return ResourceManager.GetString("VariableInvoiceNetAmount2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceNetAmount3)% = %(InvNetAmount3)%.
        /// </summary>
        internal static string VariableInvoiceNetAmount3 {
            get {
                return ResourceManager.GetString("VariableInvoiceNetAmount3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceNetAmount4)% = %(InvNetAmount4)%.
        /// </summary>
        internal static string VariableInvoiceNetAmount4 {
            get {
                return ResourceManager.GetString("VariableInvoiceNetAmount4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceNumber)% = %(InvNumber)%.
        /// </summary>
        internal static string VariableInvoiceNumber {
            get {
                return ResourceManager.GetString("VariableInvoiceNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoicePaymentCommunication)% ou %(FactCommunicationPaiement))%.
        /// </summary>
        internal static string VariableInvoicePaymentCommunication {
            get {
                return ResourceManager.GetString("VariableInvoicePaymentCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoicePurchaseOrder)% ou %(FactPurchaseOrder))%.
        /// </summary>
        internal static string VariableInvoicePurchaseOrder {
            get {
                return ResourceManager.GetString("VariableInvoicePurchaseOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceSIREN)% ou %(FactSIREN).
        /// </summary>
        internal static string VariableInvoiceSIREN {
            get {
                return ResourceManager.GetString("VariableInvoiceSIREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceSIRET)% ou %(FactSIRET).
        /// </summary>
        internal static string VariableInvoiceSIRET {
            get {
                return ResourceManager.GetString("VariableInvoiceSIRET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceSteuernummer)% ou %(FactSteuernummer).
        /// </summary>
        internal static string VariableInvoiceSteuernummer {
            get {
                return ResourceManager.GetString("VariableInvoiceSteuernummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceSupplier)% = %(InvSupplier)%.
        /// </summary>
        internal static string VariableInvoiceSupplier {
            get {
                return ResourceManager.GetString("VariableInvoiceSupplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceTotalAmount)% = %(InvTotalAmount)%.
        /// </summary>
        internal static string VariableInvoiceTotalAmount {
            get {
                return ResourceManager.GetString("VariableInvoiceTotalAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceValueOfGoods)% = %(InvValueOfGoods)%.
        /// </summary>
        internal static string VariableInvoiceValueOfGoods {
            get {
                return ResourceManager.GetString("VariableInvoiceValueOfGoods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATAmount)% = %(InvVATAmount)%.
        /// </summary>
        internal static string VariableInvoiceVATAmount {
            get {
                return ResourceManager.GetString("VariableInvoiceVATAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATAmount2)% = %(InvVATAmount2)%.
        /// </summary>
        internal static string VariableInvoiceVATAmount2 {
            get {
                return ResourceManager.GetString("VariableInvoiceVATAmount2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATAmount3)% = %(InvVATAmount3)%.
        /// </summary>
        internal static string VariableInvoiceVATAmount3 {
            get {
                return ResourceManager.GetString("VariableInvoiceVATAmount3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATAmount4)% = %(InvVATAmount4)%.
        /// </summary>
        internal static string VariableInvoiceVATAmount4 {
            get {
                return ResourceManager.GetString("VariableInvoiceVATAmount4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATNumber)% ou %(FactVATNumber)%.
        /// </summary>
        internal static string VariableInvoiceVATNumber {
            get {
                return ResourceManager.GetString("VariableInvoiceVATNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATRate)% = %(InvVATRate)%.
        /// </summary>
        internal static string VariableInvoiceVATRate {
            get {
                return ResourceManager.GetString("VariableInvoiceVATRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATRate2)% = %(InvVATRate2)%.
        /// </summary>
        internal static string VariableInvoiceVATRate2 {
            get {
                return ResourceManager.GetString("VariableInvoiceVATRate2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATRate3)% = %(InvVATRate3)%.
        /// </summary>
        internal static string VariableInvoiceVATRate3 {
            get {
                return ResourceManager.GetString("VariableInvoiceVATRate3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %(InvoiceVATRate4)% = %(InvVATRate4)%.
        /// </summary>
        internal static string VariableInvoiceVATRate4 {
            get {
                return ResourceManager.GetString("VariableInvoiceVATRate4", resourceCulture);
            }
        }
    }
}
