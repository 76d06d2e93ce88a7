namespace LorvoFen.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LorvoFen.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes.
        /// </summary>
        public static string cmbItLabelAll {
            get {
                return ResourceManager.GetString("cmbItLabelAll", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data saving.
        /// </summary>
        public static string cmbItLabelDataSaving {
            get {
                return ResourceManager.GetString("cmbItLabelDataSaving", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à DCAL.
        /// </summary>
        public static string cmbItLabelDcal {
            get {
                return ResourceManager.GetString("cmbItLabelDcal", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Extended.
        /// </summary>
        public static string cmbItLabelExtended {
            get {
                return ResourceManager.GetString("cmbItLabelExtended", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fault.
        /// </summary>
        public static string cmbItLabelFault {
            get {
                return ResourceManager.GetString("cmbItLabelFault", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à IO Control.
        /// </summary>
        public static string cmbItLabelIoControl {
            get {
                return ResourceManager.GetString("cmbItLabelIoControl", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Read.
        /// </summary>
        public static string cmbItLabelRead {
            get {
                return ResourceManager.GetString("cmbItLabelRead", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Routine.
        /// </summary>
        public static string cmbItLabelRoutine {
            get {
                return ResourceManager.GetString("cmbItLabelRoutine", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scripts.
        /// </summary>
        public static string cmbItLabelScripts {
            get {
                return ResourceManager.GetString("cmbItLabelScripts", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Snapshot.
        /// </summary>
        public static string cmbItLabelSnapshot {
            get {
                return ResourceManager.GetString("cmbItLabelSnapshot", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Write.
        /// </summary>
        public static string cmbItLabelWrite {
            get {
                return ResourceManager.GetString("cmbItLabelWrite", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier &apos;Data Link Services&apos; déconnecté: {0}.
        /// </summary>
        public static string ERR_centralBaseLabelDisconnected {
            get {
                return ResourceManager.GetString("ERR_centralBaseLabelDisconnected", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur: WAR Le fichier &apos;Data Link Services&apos; a été déconnecté apres sa charge.
        /// </summary>
        public static string ERR_centralBaseLabelWasDisconnected {
            get {
                return ResourceManager.GetString("ERR_centralBaseLabelWasDisconnected", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scripts orders ([#]).
        /// </summary>
        public static string hdLinkScriptsOrder {
            get {
                return ResourceManager.GetString("hdLinkScriptsOrder", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data ref ([#]).
        /// </summary>
        public static string hdListLinkData {
            get {
                return ResourceManager.GetString("hdListLinkData", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name (D).
        /// </summary>
        public static string hdListLinkDeviceName {
            get {
                return ResourceManager.GetString("hdListLinkDeviceName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data name.
        /// </summary>
        public static string hdListLinkDidName {
            get {
                return ResourceManager.GetString("hdListLinkDidName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data.
        /// </summary>
        public static string hdListLinkDidValue {
            get {
                return ResourceManager.GetString("hdListLinkDidValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à DTC ([#]).
        /// </summary>
        public static string hdListLinkDTC {
            get {
                return ResourceManager.GetString("hdListLinkDTC", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à It (F).
        /// </summary>
        public static string hdListLinkFt {
            get {
                return ResourceManager.GetString("hdListLinkFt", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service (S).
        /// </summary>
        public static string hdListLinkService {
            get {
                return ResourceManager.GetString("hdListLinkService", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Template ([#]).
        /// </summary>
        public static string hdListLinkTemplate {
            get {
                return ResourceManager.GetString("hdListLinkTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time (MS).
        /// </summary>
        public static string hdListLinkTime {
            get {
                return ResourceManager.GetString("hdListLinkTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à LorvoFen [fichier inconnu].
        /// </summary>
        public static string mainTitleLoadLabelFile {
            get {
                return ResourceManager.GetString("mainTitleLoadLabelFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;A propos.
        /// </summary>
        public static string mniAbout {
            get {
                return ResourceManager.GetString("mniAbout", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à A propos des fichiers &apos;Data Link Services&apos;.
        /// </summary>
        public static string mniAboutBaseLabels {
            get {
                return ResourceManager.GetString("mniAboutBaseLabels", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à A propos du fichier &apos;ECU list&apos;.
        /// </summary>
        public static string mniAboutEcuList {
            get {
                return ResourceManager.GetString("mniAboutEcuList", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à A propos du fichier de labels.
        /// </summary>
        public static string mniAboutLabelFile {
            get {
                return ResourceManager.GetString("mniAboutLabelFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Fichier.
        /// </summary>
        public static string mniFile {
            get {
                return ResourceManager.GetString("mniFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Charger un fichier &apos;Data Link Services&apos;....
        /// </summary>
        public static string mniLoadBaseLabels {
            get {
                return ResourceManager.GetString("mniLoadBaseLabels", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Ouvrir un fichier de labels Alliance....
        /// </summary>
        public static string mniLoadDdt {
            get {
                return ResourceManager.GetString("mniLoadDdt", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Charger un fichier de &amp;labels SAMif....
        /// </summary>
        public static string mniLoadLabel {
            get {
                return ResourceManager.GetString("mniLoadLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;automatisation librairie &apos;Data Link Services&apos; n&apos;a relevée aucune anomalie apparente.
        /// </summary>
        public static string msbMsgBaseLabelsNoProblem {
            get {
                return ResourceManager.GetString("msbMsgBaseLabelsNoProblem", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les documents relatifs au fichier {0} ont été exportés sous {1}..
        /// </summary>
        public static string msbMsgExportDone {
            get {
                return ResourceManager.GetString("msbMsgExportDone", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier est déjà utilisé.
        /// </summary>
        public static string msbMsgFileIsUsed {
            get {
                return ResourceManager.GetString("msbMsgFileIsUsed", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier &apos;{0}&apos; n&apos;est pas un fichier de labels SAMifichier valade labels SAMifs ou ne contient pas de procédure pour la variante sélectionnée..
        /// </summary>
        public static string msbMsgInvalidLabelFile {
            get {
                return ResourceManager.GetString("msbMsgInvalidLabelFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alliance II - Label Browser - Des données utilisées dans le fichier de labels ne sont pas strcitement celles rapportées par le fichier Central Data Link. Au vu des variantes utilisées, l&apos;imcompatibilité peut déboucher sur des résultats incertains..
        /// </summary>
        public static string msbMsgLinkDataUnexpected {
            get {
                return ResourceManager.GetString("msbMsgLinkDataUnexpected", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alliance II - Label Browser - Le lien &apos;RW.&apos; sur le dernier element du lien &apos;Single DID&apos; indique que la donnée est en écriture mais ne précise pas de donnée en paramètre. L&apos;information sur la portée du label est donc incomplète..
        /// </summary>
        public static string msbMsgLinkDidWriteNotUseData {
            get {
                return ResourceManager.GetString("msbMsgLinkDidWriteNotUseData", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} : ce fichier contient {1} labels..
        /// </summary>
        public static string msbMsgNbLabel {
            get {
                return ResourceManager.GetString("msbMsgNbLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention!
        ///Le fichier {0} ne convient à aucune des variantes enregistrées en central..
        /// </summary>
        public static string msbMsgNoVariant {
            get {
                return ResourceManager.GetString("msbMsgNoVariant", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur: Le fichier &apos;{0}&apos; ne peut être ouvert.
        /// </summary>
        public static string msbMsgOpenFile {
            get {
                return ResourceManager.GetString("msbMsgOpenFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème détecté dans le fichier &apos;ECU list&apos;.
        /// </summary>
        public static string msbTitEcuListError {
            get {
                return ResourceManager.GetString("msbTitEcuListError", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreurs détectées dans le fichier &apos;ECU list&apos;.
        /// </summary>
        public static string msbTitEcuListErrors {
            get {
                return ResourceManager.GetString("msbTitEcuListErrors", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissements détectés dans le fichier &apos;ECU list&apos;.
        /// </summary>
        public static string msbTitEcuListWarnings {
            get {
                return ResourceManager.GetString("msbTitEcuListWarnings", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention.
        /// </summary>
        public static string msbTitError {
            get {
                return ResourceManager.GetString("msbTitError", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        public static string msbTitInformation {
            get {
                return ResourceManager.GetString("msbTitInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à État.
        /// </summary>
        public static string msbTitleStatus {
            get {
                return ResourceManager.GetString("msbTitleStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        public static string msbTitWarning {
            get {
                return ResourceManager.GetString("msbTitWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier .DDT.
        /// </summary>
        public static string tbDdtFile {
            get {
                return ResourceManager.GetString("tbDdtFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à ECU.
        /// </summary>
        public static string tbEcuName {
            get {
                return ResourceManager.GetString("tbEcuName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        public static string tbLabelDescription {
            get {
                return ResourceManager.GetString("tbLabelDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier de labels.
        /// </summary>
        public static string tbLabelFile {
            get {
                return ResourceManager.GetString("tbLabelFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du label.
        /// </summary>
        public static string tbLabelListName {
            get {
                return ResourceManager.GetString("tbLabelListName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à État.
        /// </summary>
        public static string tbLabelListStatus {
            get {
                return ResourceManager.GetString("tbLabelListStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        public static string tbLabelListType {
            get {
                return ResourceManager.GetString("tbLabelListType", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prérequis.
        /// </summary>
        public static string tbLabelRequirement {
            get {
                return ResourceManager.GetString("tbLabelRequirement", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string tbLabelRequirementComment {
            get {
                return ResourceManager.GetString("tbLabelRequirementComment", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conformité.
        /// </summary>
        public static string tbLabelRequirementConformity {
            get {
                return ResourceManager.GetString("tbLabelRequirementConformity", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contraintes.
        /// </summary>
        public static string tbLabelRequirementConstraints {
            get {
                return ResourceManager.GetString("tbLabelRequirementConstraints", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe.
        /// </summary>
        public static string tbLabelRequirementGroup {
            get {
                return ResourceManager.GetString("tbLabelRequirementGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obligatoire.
        /// </summary>
        public static string tbLabelRequirementMandatory {
            get {
                return ResourceManager.GetString("tbLabelRequirementMandatory", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string tbLabelRequirementName {
            get {
                return ResourceManager.GetString("tbLabelRequirementName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionné.
        /// </summary>
        public static string tbLabelSelected {
            get {
                return ResourceManager.GetString("tbLabelSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conformation.
        /// </summary>
        public static string tbLinkConformity {
            get {
                return ResourceManager.GetString("tbLinkConformity", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contraintes.
        /// </summary>
        public static string tbLinkConstraints {
            get {
                return ResourceManager.GetString("tbLinkConstraints", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Forçage de valeur par défaut.
        /// </summary>
        public static string tbLinkDefaultValue {
            get {
                return ResourceManager.GetString("tbLinkDefaultValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Forçage de valeur.
        /// </summary>
        public static string tbLinkForcedValue {
            get {
                return ResourceManager.GetString("tbLinkForcedValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à État.
        /// </summary>
        public static string tbLinkListStatus {
            get {
                return ResourceManager.GetString("tbLinkListStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opérateur.
        /// </summary>
        public static string tbLinkOperator {
            get {
                return ResourceManager.GetString("tbLinkOperator", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du label.
        /// </summary>
        public static string tbLinkShortName {
            get {
                return ResourceManager.GetString("tbLinkShortName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service 22h.
        /// </summary>
        public static string tbLinkSnRead {
            get {
                return ResourceManager.GetString("tbLinkSnRead", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service 2Eh.
        /// </summary>
        public static string tbLinkSnWrite {
            get {
                return ResourceManager.GetString("tbLinkSnWrite", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Automatisation à utiliser.
        /// </summary>
        public static string tbSelectedDataLink {
            get {
                return ResourceManager.GetString("tbSelectedDataLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à État.
        /// </summary>
        public static string tbSelectedDataLinkStatus {
            get {
                return ResourceManager.GetString("tbSelectedDataLinkStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Variante.
        /// </summary>
        public static string tbVariant {
            get {
                return ResourceManager.GetString("tbVariant", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention : le fichier possède {0} labels de nom dupliqué..
        /// </summary>
        public static string WAR_labelDuplicated {
            get {
                return ResourceManager.GetString("WAR_labelDuplicated", resourceCulture);
            }
        }
    }
}
