/*
 * Runs the start page: it picks which buttons to show from the trial state, asks once for
 * permission to use location, and stores the answer in IsolatedStorageSettings. If permission is
 * granted, it starts a GeoCoordinateWatcher whose readings are saved to settings as five-decimal
 * strings, but only while the status handler has set OK to true. The SMS, email and share buttons
 * each check the permission, warn when OK is false, then read the stored coordinates, message text
 * and flags and pass them to a phone task. The watcher is created in OnNavigatedTo and disposed in
 * OnNavigatedFrom, so it only runs while this page is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using System.Device.Location;
using System.Threading;
using System.IO.IsolatedStorage;

namespace GeoTag
{
    public partial class Home : PhoneApplicationPage
    {
        // Constructeur
        public Home()
        {
            InitializeComponent();

        }

        //********************************
        // * Variables globales de la classe
        // ********************************
        private GeoCoordinateWatcher watcher;
        /// <summary>
        /// No content identifier is set on this task. btBuyApplication_Click shows it, and that
        /// button is only visible in trial mode.
        /// </summary>
        private MarketplaceDetailTask _marketPlaceDetailTask = new MarketplaceDetailTask();
        /// <summary>
        /// True only while the watcher's last reported status is Ready. It is written by
        /// watcher_StatusChanged and read by the position handler and the send buttons. It starts
        /// false, so until the first Ready event positions are not stored and the send buttons
        /// warn.
        /// </summary>
        bool OK;
        /// <summary>
        /// Cached copy of AutorisationSetting. OnNavigatedTo and each send handler reload it from
        /// settings before use rather than relying on an earlier value.
        /// </summary>
        bool autorisation;

        // ******************************
        // * Méthodes privées de la classe
        // ******************************

        private void startLocServInBackground()
        {
            // Passing true suppresses the system permission prompt, and TryStart can wait up to
            // 60000 ms (60 seconds) for the service to start. Running it on a separate thread
            // keeps OnNavigatedTo from blocking the page during that wait.
            watcher.TryStart(true, TimeSpan.FromMilliseconds(60000));
        }

        // Fonction qui récupère la position de l'utilsateur et l'enregistre dans IsolatedStorage
        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // Readings that arrive while the status is not Ready are dropped, so settings keep the
            // last position stored while the service was Ready.
            if (OK)
            {
                // The "0.00000" format keeps five decimals and uses the current culture. In a
                // culture with a comma separator, 48.853412 is stored as "48,85341", which is why
                // the send buttons replace commas before building URLs.
                IsolatedStorageSettings.ApplicationSettings["LatitudeSetting"] = e.Position.Location.Latitude.ToString("0.00000");
                IsolatedStorageSettings.ApplicationSettings["LongitudeSetting"] = e.Position.Location.Longitude.ToString("0.00000");

                // Besides the string copies in settings, the raw double values are also kept on
                // GeoTagHome.
                GeoTagHome.Latitude = e.Position.Location.Latitude;
                GeoTagHome.Longitude = e.Position.Location.Longitude;
            }
        }

        // Focntion qui gère le statut du service de localisation
        private void watcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            // Every status except Ready clears OK, so only a Ready status lets positions be stored
            // and lets the send buttons skip their warning. Both Disabled branches give the same
            // result; the permission check only separates the cases for the comments.
            switch (e.Status)
            {
                case GeoPositionStatus.Disabled:
                    if (watcher.Permission == GeoPositionPermission.Denied)
                    {
                        // Cas d'un utilisateur qui n'a pas activé le service de localisation
                        OK = false;
                    }
                    else
                    {
                        OK = false;
                    }
                    break;

                case GeoPositionStatus.Initializing:
                    OK = false;
                    break;

                case GeoPositionStatus.NoData:
                    OK = false;
                    break;

                case GeoPositionStatus.Ready:
                    OK = true;
                    break;
            }
        }

        private void btMyPosition_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/Myposition.xaml", UriKind.Relative));
        }

        private void btSend_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SendGeoTag.xaml", UriKind.Relative));
        }

        private void btAdv_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/AdvancedTagSettings.xaml", UriKind.Relative));
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Trial users see only the buy button among these four. The three sending buttons
            // appear only in the full version.
            if ((App.Current as App).IsTrial)
            {
                btAdvSend.Visibility = Visibility.Collapsed;
                btSocial.Visibility = Visibility.Collapsed;
                btMail.Visibility = Visibility.Collapsed;
                btBuyApplication.Visibility = Visibility.Visible;
            }
            else
            {
                btAdvSend.Visibility = Visibility.Visible;
                btSocial.Visibility = Visibility.Visible;
                btMail.Visibility = Visibility.Visible;
                btBuyApplication.Visibility = Visibility.Collapsed;
            }

            bool autorisationAsked = true;
            // When the key is missing, TryGetValue sets the out value to false and overwrites the
            // true initializer. On a first launch both flags therefore read false.
            IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("AutorisationAskedSetting", out autorisationAsked);

            IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("AutorisationSetting", out autorisation);

            // The prompt appears only when permission is neither granted nor already asked.
            // Example: on a first launch the user taps Cancel, so AutorisationSetting becomes
            // false and AutorisationAskedSetting true. Later visits then skip the prompt and never
            // start the watcher.
            if (autorisation == false && autorisationAsked == false)
            {

                if (MessageBox.Show(GeoTagRes.geoLocAuthorisationMsg, GeoTagRes.geoLocAuthorisationMsgTitle, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {

                    // Demande d'accés au service de localisation
                    IsolatedStorageSettings.ApplicationSettings["AutorisationSetting"] = true ;
                }
                else
                {

                    // Pas d'accés au service de localisation
                    IsolatedStorageSettings.ApplicationSettings["AutorisationSetting"] = false;
                }
                // The asked flag is set whichever button was pressed, so the question is never
                // repeated, even after a refusal.
                IsolatedStorageSettings.ApplicationSettings["AutorisationAskedSetting"] = true;
            }

            // Reloaded so that an answer given just above takes effect on this same visit.
            IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("AutorisationSetting", out autorisation);

            if (autorisation == true)
            {
                //Pour WP7 l'appel au service de localisation se fait dans un thread à part
                watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High);
                // PositionChanged fires again only after the device moves at least 10 metres from
                // the last reported position.
                watcher.MovementThreshold = 10;

                // The handlers are attached before the background thread starts, so no early
                // status or position event is missed.
                watcher.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(watcher_PositionChanged);
                watcher.StatusChanged += new EventHandler<GeoPositionStatusChangedEventArgs>(watcher_StatusChanged);

                // A fresh watcher and thread are created on each visit; the previous watcher was
                // disposed in OnNavigatedFrom.
                new Thread(startLocServInBackground).Start();
            }

        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // Le service de localisation est arrêté en quittant la page, OnNavigatedTo le relance
            if (watcher != null)
            {
                // Disposing stops location updates. OnNavigatedTo builds a new watcher, so the
                // disposed one is never reused.
                watcher.Dispose();
            }
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Every back-stack entry is removed and the event is not cancelled, so the back press
            // has no earlier page to return to and leaves the application from this page.
            while (this.NavigationService.CanGoBack)
            {
                this.NavigationService.RemoveBackEntry();
            }
        }

        private void btBuyApplication_Click(object sender, RoutedEventArgs e)
        {
            _marketPlaceDetailTask.Show();
        }

        private void btAdvSend_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reloaded at the start so the handler uses the stored decision. If permission was
                // refused, only the not-authorized message is shown.
                IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("AutorisationSetting", out autorisation);

                if (autorisation == false)
                {
                    MessageBox.Show(GeoTagRes.geolocNotAuthorizedMsg, GeoTagRes.geolocNotAuthorizedMsgTitle, MessageBoxButton.OK);
                }
                else
                {
                    // When the service is not Ready, the user can still go on with OK. The message
                    // then uses whatever coordinates were last stored, possibly from an earlier
                    // session, or empty strings if none were ever stored.
                    if (OK == false)
                    {
                        if (MessageBox.Show(GeoTagRes.geoLocImpossibleMsg, GeoTagRes.geoLocImpossibleMsgTitle, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                    }

                    // **********************
                    // * Récupération des informations stockées dans IsolatedStorage
                    // **********************
                    string latitude = "";
                    // A missing key leaves null in the out value, and the later Replace calls
                    // would throw on null. Resetting to "" avoids that.
                    if (!IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("LatitudeSetting", out latitude)) latitude = "";

                    string longitude = "";
                    if (!IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("LongitudeSetting", out longitude)) longitude = "";

                    string message = "";
                    // MessageSetting may be missing and leave message null. String concatenation
                    // treats null as empty, so the later code still works.
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("MessageSetting", out message);

                    string numbers = "";
                    string phoneNumber1 = "";
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("Contact1NumberSetting", out phoneNumber1);
                    string phoneNumber2 = "";
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("Contact2NumberSetting", out phoneNumber2);
                    string phoneNumber3 = "";
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("Contact3NumberSetting", out phoneNumber3);
                    string phoneNumber4 = "";
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("Contact4NumberSetting", out phoneNumber4);

                    bool rbBingSetting;
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("rbBingSetting", out rbBingSetting);

                    bool rbLatLongSetting;
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("rbLatLongSetting", out rbLatLongSetting);

                    bool rbBothSetting;
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("rbBothSetting", out rbBothSetting);

                    bool isSignatureAdded;
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("cbSignatureSetting", out isSignatureAdded);

                    // Récupération des numéros de téléphone ayant des valeurs
                    if (!String.IsNullOrEmpty(phoneNumber1))
                    {
                        // Only non-empty contacts are kept, each followed by a semicolon. Example:
                        // if only contacts 1 and 3 are set to A and C, numbers becomes "A;C;".
                        numbers = phoneNumber1 + ";";
                    }
                    if (!String.IsNullOrEmpty(phoneNumber2))
                    {
                        numbers = numbers + phoneNumber2 + ";";
                    }
                    if (!String.IsNullOrEmpty(phoneNumber3))
                    {
                        numbers = numbers + phoneNumber3 + ";";
                    }
                    if (!String.IsNullOrEmpty(phoneNumber4))
                    {
                        numbers = numbers + phoneNumber4 + ";";

                    }

                    // Bing selects only the map link and LatLong selects only the labelled
                    // coordinates. Any other case, including both keys missing and read as false,
                    // appends both forms.
                    if (rbBingSetting == true)
                    {
                        // Commas become %2C and a %20 separates the two values. Example:
                        // "48,85341" and "2,34880" give where1=48%2C85341%202%2C34880.
                        message = message + "\n http://bing.com/maps/?where1=" + latitude.Replace(",", "%2C") + "%20" + longitude.Replace(",", "%2C");
                    }
                    else if (rbLatLongSetting == true)
                    {
                        message = message + "\n" + GeoTagRes.latitude + latitude + "\n" + GeoTagRes.longitude + longitude;
                    }
                    else
                    {
                        message = message + "\n" + GeoTagRes.latitude + latitude + "\n" + GeoTagRes.longitude + longitude + "\n http://bing.com/maps/?where1=" + latitude.Replace(",", "%2C") + "%20" + longitude.Replace(",", "%2C");

                    }

                    if (isSignatureAdded == true)
                    {
                        message = message + "\n" + GeoTagRes.signature;
                    }

                    SmsComposeTask sendMessageTask = new SmsComposeTask();
                    sendMessageTask.Body = message;
                    sendMessageTask.To = numbers;

                    // With no non-empty contact number, the handler returns without opening the
                    // SMS composer and without any message to the user.
                    if (String.IsNullOrEmpty(sendMessageTask.To))
                    {
                        return;
                    }
                    sendMessageTask.Show();
                }
            }
            catch
            {
                // Any exception from reading settings or launching a task ends up here and is
                // reported with the same generic message.
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

        private void hlPolicy_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/Policy.xaml", UriKind.Relative));
        }

        private void btMail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("AutorisationSetting", out autorisation);

                if (autorisation == false)
                {
                    MessageBox.Show(GeoTagRes.geolocNotAuthorizedMsg, GeoTagRes.geolocNotAuthorizedMsgTitle, MessageBoxButton.OK);
                }
                else
                {
                    if (OK == false)
                    {
                        if (MessageBox.Show(GeoTagRes.geoLocImpossibleMsg, GeoTagRes.geoLocImpossibleMsgTitle, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                    }

                    // **********************
                    // * Récupération des informations stockées dans IsolatedStorage
                    // **********************
                    string latitude = "";
                    if (!IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("LatitudeSetting", out latitude)) latitude = "";

                    string longitude = "";
                    if (!IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("LongitudeSetting", out longitude)) longitude = "";

                    string message = "";
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("MessageSetting", out message);

                    bool isSignatureAdded;
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("cbSignatureSetting", out isSignatureAdded);

                    EmailComposeTask sendMessageTask = new EmailComposeTask();
                    sendMessageTask.Subject = GeoTagRes.mailSubject;
                    // Unlike the SMS button, the mail body always gets the Bing link and ignores
                    // the format settings. The signature is added last.
                    sendMessageTask.Body = message + "\nhttp://bing.com/maps/?where1=" + latitude.Replace(",", "%2C") + "%20" + longitude.Replace(",", "%2C");
                    if (isSignatureAdded == true)
                    {
                        sendMessageTask.Body = sendMessageTask.Body + "\n" + GeoTagRes.signature;
                    }
                    sendMessageTask.Show();
                }
            }
            catch
            {
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

        private void btSocial_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("AutorisationSetting", out autorisation);

                if (autorisation == false)
                {
                    MessageBox.Show(GeoTagRes.geolocNotAuthorizedMsg, GeoTagRes.geolocNotAuthorizedMsgTitle, MessageBoxButton.OK);
                }
                else
                {
                    if (OK == false)
                    {
                        if (MessageBox.Show(GeoTagRes.geoLocImpossibleMsg, GeoTagRes.geoLocImpossibleMsgTitle, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                    }

                    // **********************
                    // * Récupération des informations stockées dans IsolatedStorage
                    // **********************
                    string latitude = "";
                    if (!IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("LatitudeSetting", out latitude)) latitude = "";

                    string longitude = "";
                    if (!IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("LongitudeSetting", out longitude)) longitude = "";

                    string message = "";
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<string>("MessageSetting", out message);

                    bool isSignatureAdded;
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("cbSignatureSetting", out isSignatureAdded);

                    ShareLinkTask shareLinkTask = new ShareLinkTask();
                    shareLinkTask.Title = GeoTagRes.socialTitle;
                    if (isSignatureAdded == true)
                    {
                        shareLinkTask.Message = message + "\n" + GeoTagRes.signature;
                    }
                    else
                    {
                        shareLinkTask.Message = message;
                    }
                    // The map link goes in LinkUri rather than the message text. With empty stored
                    // coordinates, the URI still builds, as where1=%20.
                    shareLinkTask.LinkUri = new Uri("http://bing.com/maps/?where1=" + latitude.Replace(",", "%2C") + "%20" + longitude.Replace(",", "%2C"), UriKind.Absolute);
                    shareLinkTask.Show();
                }
            }
            catch
            {
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

    }
}
