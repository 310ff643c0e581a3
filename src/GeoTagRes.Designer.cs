namespace GeoTag {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class GeoTagRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GeoTagRes() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GeoTag.GeoTagRes", typeof(GeoTagRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Bing Maps.
        ///</summary>
        public static string addBing {
            get {
                return ResourceManager.GetString("addBing", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Bing Maps and Latitude and Longitude.
        ///</summary>
        public static string addBoth {
            get {
                return ResourceManager.GetString("addBoth", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Add...
        ///</summary>
        public static string addContact {
            get {
                return ResourceManager.GetString("addContact", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Latitude and Longitude.
        ///</summary>
        public static string addLatLong {
            get {
                return ResourceManager.GetString("addLatLong", resourceCulture);
            }
        }
        
        public static string addSignature {
            get {
                return ResourceManager.GetString("addSignature", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Advanced options.
        ///</summary>
        public static string advancedOptions {
            get {
                return ResourceManager.GetString("advancedOptions", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Advanced Send....
        ///</summary>
        public static string advancedSend {
            get {
                return ResourceManager.GetString("advancedSend", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à GeoTag.
        ///</summary>
        public static string app_Name {
            get {
                return ResourceManager.GetString("app_Name", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Authoriser utilisation informations de géolocalisation?.
        ///</summary>
        public static string authoriseGeoLoc {
            get {
                return ResourceManager.GetString("authoriseGeoLoc", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Buy....
        ///</summary>
        public static string buy {
            get {
                return ResourceManager.GetString("buy", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Anuler.
        ///</summary>
        public static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Confidentialité.
        ///</summary>
        public static string confidentiality {
            get {
                return ResourceManager.GetString("confidentiality", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Contacts.
        ///</summary>
        public static string contacts {
            get {
                return ResourceManager.GetString("contacts", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Voulez-vous supprimer ce contact?.
        ///</summary>
        public static string deleteContactMsg {
            get {
                return ResourceManager.GetString("deleteContactMsg", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Suppression Contact.
        ///</summary>
        public static string deleteContactMsgTitle {
            get {
                return ResourceManager.GetString("deleteContactMsgTitle", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Erreur.
        ///</summary>
        public static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Find Me....
        ///</summary>
        public static string findMe {
            get {
                return ResourceManager.GetString("findMe", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à L&apos;accès aux informations de géolocalis...
        ///</summary>
        public static string geoLocAuthorisationMsg {
            get {
                return ResourceManager.GetString("geoLocAuthorisationMsg", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Autorisation Géolocalisation.
        ///</summary>
        public static string geoLocAuthorisationMsgTitle {
            get {
                return ResourceManager.GetString("geoLocAuthorisationMsgTitle", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Impossible d&apos;accéder aux informations de géolocalisation..
        ///</summary>
        public static string geoLocImpossibleMsg {
            get {
                return ResourceManager.GetString("geoLocImpossibleMsg", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Utilisation de GeoTag impossible.
        ///</summary>
        public static string geoLocImpossibleMsgTitle {
            get {
                return ResourceManager.GetString("geoLocImpossibleMsgTitle", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Initialisation....
        ///</summary>
        public static string geolocInitializingStatus {
            get {
                return ResourceManager.GetString("geolocInitializingStatus", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Géolocalisation non activée.
        ///</summary>
        public static string geolocNotActivatedStatus {
            get {
                return ResourceManager.GetString("geolocNotActivatedStatus", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Utilisation de la localisation non autorisée. Modifiez les réglages de GeoTag..
        ///</summary>
        public static string geolocNotAuthorizedMsg {
            get {
                return ResourceManager.GetString("geolocNotAuthorizedMsg", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Utilisation localisation non autorisée.
        ///</summary>
        public static string geolocNotAuthorizedMsgTitle {
            get {
                return ResourceManager.GetString("geolocNotAuthorizedMsgTitle", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Géolocalisation indisponible. Mode de localisation non situé entre précis et non précis.
        ///</summary>
        public static string geolocNotAvailableStatus {
            get {
                return ResourceManager.GetString("geolocNotAvailableStatus", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Géolocalisation non disponible.
        ///</summary>
        public static string geolocNotWorkingStatus {
            get {
                return ResourceManager.GetString("geolocNotWorkingStatus", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à GeoTag.
        ///</summary>
        public static string geoTag {
            get {
                return ResourceManager.GetString("geoTag", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à GPS.
        ///</summary>
        public static string GPSStatus {
            get {
                return ResourceManager.GetString("GPSStatus", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Accueil.
        ///</summary>
        public static string home {
            get {
                return ResourceManager.GetString("home", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Latitude:.
        ///</summary>
        public static string latitude {
            get {
                return ResourceManager.GetString("latitude", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Longitude:.
        ///</summary>
        public static string longitude {
            get {
                return ResourceManager.GetString("longitude", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Mail.
        ///</summary>
        public static string mail {
            get {
                return ResourceManager.GetString("mail", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Ma position.
        ///</summary>
        public static string mailSubject {
            get {
                return ResourceManager.GetString("mailSubject", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Message:.
        ///</summary>
        public static string message {
            get {
                return ResourceManager.GetString("message", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Position:.
        ///</summary>
        public static string myPosition {
            get {
                return ResourceManager.GetString("myPosition", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Aucun résultat trouvé..
        ///</summary>
        public static string noContactFound {
            get {
                return ResourceManager.GetString("noContactFound", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Pas de contact disponible. Vous allez être redirigé sur l&apos;écran de recherche de position..
        ///</summary>
        public static string noContactMsg {
            get {
                return ResourceManager.GetString("noContactMsg", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Pas de contact disponible.
        ///</summary>
        public static string noContactMsgTitle {
            get {
                return ResourceManager.GetString("noContactMsgTitle", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Aucun destinataire saisi ou sélectionné.
        ///</summary>
        public static string noRecipientMsg {
            get {
                return ResourceManager.GetString("noRecipientMsg", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à non OK.
        ///</summary>
        public static string notOK {
            get {
                return ResourceManager.GetString("notOK", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à OK.
        ///</summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Options.
        ///</summary>
        public static string parameters {
            get {
                return ResourceManager.GetString("parameters", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Cette application a été conçue dans le but de simplifier l&apos;utilisation de la géolocalisation. Pour aider à faire fonctionner cette application au mieux, l&apos;utilisation de la géolocalisation est autorisée. GeoTag n&apos;enregistre pas vos données de géolocalisation. Le lien vers la politique de confidentialité Nokia.com se trouve en dessous..
        ///</summary>
        public static string policyText {
            get {
                return ResourceManager.GetString("policyText", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Vous pouvez vous connecter à Facebook en allant dans les Paramètres..
        ///</summary>
        public static string privacy {
            get {
                return ResourceManager.GetString("privacy", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Votre destinataire:.
        ///</summary>
        public static string recipient {
            get {
                return ResourceManager.GetString("recipient", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Get Position &amp; Send.
        ///</summary>
        public static string sendPosition {
            get {
                return ResourceManager.GetString("sendPosition", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Send SMS....
        ///</summary>
        public static string sendSMS {
            get {
                return ResourceManager.GetString("sendSMS", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Signature:.
        ///</summary>
        public static string signature {
            get {
                return ResourceManager.GetString("signature", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Social.
        ///</summary>
        public static string social {
            get {
                return ResourceManager.GetString("social", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Connexion Facebook.
        ///</summary>
        public static string socialTitle {
            get {
                return ResourceManager.GetString("socialTitle", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Statut GPS:.
        ///</summary>
        public static string status {
            get {
                return ResourceManager.GetString("status", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Vous utilisez la version d&apos;essai de cette application. Un résultat aléatoire est généré à chaque positionnement. La version complète donne le résultat exact du positionnement..
        ///</summary>
        public static string trialVersionMsg {
            get {
                return ResourceManager.GetString("trialVersionMsg", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Version Trial.
        ///</summary>
        public static string trialVersionMsgTitle {
            get {
                return ResourceManager.GetString("trialVersionMsgTitle", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Erreur inconnue.
        ///</summary>
        public static string unknowError {
            get {
                return ResourceManager.GetString("unknowError", resourceCulture);
            }
        }
        
        ///<summary>
        /// Recherche une chaîne localisée semblable à Votre message:.
        ///</summary>
        public static string yourMessage {
            get {
                return ResourceManager.GetString("yourMessage", resourceCulture);
            }
        }
    }
}
