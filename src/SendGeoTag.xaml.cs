/*
 * Composes an SMS carrying the phone's current position together with the message text and
 * recipient the user enters. On arrival, when the stored AutorisationSetting is true, a
 * high-accuracy GeoCoordinateWatcher is started on a background thread. Its StatusChanged handler
 * keeps the OK flag, and its PositionChanged handler keeps latitude and longitude as text. The
 * send button checks these values, checks the authorisation again and checks the recipient, then
 * opens the SMS composer with a position suffix chosen by radio buttons.
 */
using System;
using System.Device.Location;
using System.IO.IsolatedStorage;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Shell;


namespace GeoTag
{
    public partial class SendGeoTag : PhoneApplicationPage
    {
        PhoneNumberChooserTask phoneNumberChooserTask;
        private GeoCoordinateWatcher watcher;
        /// <summary>
        /// latitude and longitude are written only by watcher_PositionChanged and OK only by
        /// watcher_StatusChanged. sendMessage reads all three, and they keep their initial null and
        /// false while no watcher reports.
        /// </summary>
        private String latitude, longitude;
        bool OK = false;
        bool autorisation;

        /// <summary>
        /// The chooser is created and hooked before InitializeComponent, and the application bar is
        /// built in code after it.
        /// </summary>
        public SendGeoTag()
        {
            phoneNumberChooserTask = new PhoneNumberChooserTask();
            phoneNumberChooserTask.Completed += new EventHandler<PhoneNumberResult>(phoneNumberChooserTask_Completed);
            InitializeComponent();
            BuildApplicationBar();
        }

        /// <summary>
        /// Builds a fresh bar with two buttons, send first and cancel second, each with localized
        /// text and its click handler.
        /// </summary>
        private void BuildApplicationBar()
        {
            
            ApplicationBar = new ApplicationBar();
            ApplicationBarIconButton sendGeoTagButton = new ApplicationBarIconButton(new Uri("/Images/message.png", UriKind.Relative));
            ApplicationBarIconButton cancelButton = new ApplicationBarIconButton(new Uri("/Images/cancel.png", UriKind.Relative));
            
            sendGeoTagButton.Text = GeoTagRes.sendPosition;
            cancelButton.Text = GeoTagRes.cancel;
            
            sendGeoTagButton.Click += new EventHandler(sendMessage);
            cancelButton.Click += new EventHandler(pressCancel);
            
            ApplicationBar.Buttons.Add(sendGeoTagButton);
            ApplicationBar.Buttons.Add(cancelButton);
        }


        #region messages
        private void startLocServInBackground()
        {
            // Passing true suppresses the permission prompt, and TryStart can wait up to 60000 ms
            // (60 s) for the service to start, which is why it runs on the thread launched in
            // OnNavigatedTo rather than on the UI thread.
            watcher.TryStart(true, TimeSpan.FromMilliseconds(60000));
        }

        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // The format gives five decimals with rounding, e.g. 48.8566139 becomes 48.85661. The
            // separator follows the current culture, so it may be a comma, which testRadioButton
            // escapes for the link.
            latitude = e.Position.Location.Latitude.ToString("0.00000");
            longitude = e.Position.Location.Longitude.ToString("0.00000");
        }

        private void watcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            // Only Ready sets OK to true and every other status clears it, so losing the service
            // after a fix blocks sending again.
            switch (e.Status)
            {
                case GeoPositionStatus.Disabled:
                
                    // the Location Service is disabled or unsupported
                
                    // check to see whether the user has disabled
                
                    // the Location Service
                
                    if (watcher.Permission == GeoPositionPermission.Denied)
                
                    {
                        // the user has disabled the Location Service on their device
                        OK = false;
                       
                    }
                
                    else
                
                    {
                        // location is not functioning on this device
                        OK = false;
                    }
                
                    break;
                
                case GeoPositionStatus.Initializing:
                
                    // the Location Service is working, but has not yet obtained
                
                    // location data
                        OK = false;
                    break;
                
                case GeoPositionStatus.NoData:
                
                    // the Location Service is working, but it cannot get location data
                    OK = false;
                    break;
                
                case GeoPositionStatus.Ready:
                    // the Location Service is working and has
                    // obtained location data
                    OK = true;
                    break;
            }
        }

        public void pressCancel(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Home.xaml", UriKind.Relative));
        }

        public void sendMessage(object sender, EventArgs e)
        {
            // OK alone can be true while latitude is still null if StatusChanged reported Ready
            // before any PositionChanged arrived, so a position is needed too.
            if (OK && latitude != null)
            {
                // The flag is read again at send time. A missing key leaves autorisation false,
                // which leads to the not-authorized message.
                IsolatedStorageSettings.ApplicationSettings.TryGetValue("AutorisationSetting", out autorisation);
                if (!autorisation)
                {
                    MessageBox.Show(GeoTagRes.geolocNotAuthorizedMsg, GeoTagRes.geolocNotAuthorizedMsgTitle, MessageBoxButton.OK);
                }
                else
                {
                    //to get the SMSComposeTask instance  
                    SmsComposeTask smsComposeTask = new SmsComposeTask();
                    //Get the Body message  
                    smsComposeTask.Body = tbMessageValue.Text;
                    // The recipient is the text box content, typed by the user or filled by the
                    // chooser. An empty value stops before the composer opens.
                    smsComposeTask.To = recipientValue.Text;

                    // The body is the user's text, then the coordinates and/or link, then the
                    // signature.
                    smsComposeTask.Body = smsComposeTask.Body + testRadioButton();

                    if (!string.IsNullOrEmpty(smsComposeTask.To))
                    {
                        smsComposeTask.Show();
                    }
                    else
                    {
                        MessageBox.Show(GeoTagRes.noRecipientMsg);
                    }
                }
            }
            else
            {
                MessageBox.Show(GeoTagRes.geolocNotAvailableStatus, GeoTagRes.geoLocImpossibleMsgTitle, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Picks the suffix from the radio buttons: rbBing gives only the map link, rbLatLong only
        /// the labelled coordinates, and neither checked gives both. In the link a comma becomes
        /// %2C and the two values are joined by %20, an encoded space, so 48,85661 and 2,35222 give
        /// where1=48%2C85661%202%2C35222. The signature line is always added last.
        /// </summary>
        private String testRadioButton()
        {
            String messageComplement;
            if (rbBing.IsChecked == true)
                messageComplement = "\n http://bing.com/maps/?where1=" + latitude.Replace(",", "%2C") + "%20" + longitude.Replace(",", "%2C");
            else
                if (rbLatLong.IsChecked == true)
                    messageComplement = "\n" + GeoTagRes.latitude + latitude + "\n" +GeoTagRes.longitude + longitude ;
                else
                    messageComplement = "\n" + GeoTagRes.latitude + latitude + "\n" + GeoTagRes.longitude + longitude + "\n http://bing.com/maps/?where1=" + latitude.Replace(",", "%2C") + "%20" + longitude.Replace(",", "%2C");
            return messageComplement + "\n"+ GeoTagRes.signature;
        }

        #endregion

        /// <summary>
        /// Holding the recipient box opens the chooser; an InvalidOperationException from Show is
        /// caught and reported.
        /// </summary>
        private void recipientValue_Hold(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                phoneNumberChooserTask.Show();
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

        private void phoneNumberChooserTask_Completed(object sender, PhoneNumberResult e)
        {
            // Only the number is copied and the display name is dropped. A cancelled pick leaves
            // the recipient text unchanged.
            if (e.TaskResult == TaskResult.OK)
            {
                recipientValue.Text = e.PhoneNumber;
            }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Without authorisation no watcher is created, so nothing on this visit updates OK or
            // the coordinates, and StatutSetting is set to the not-OK text.
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("AutorisationSetting", out autorisation);
            if (autorisation)
            {
                watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High);
                
                // Position updates are raised only after a move of at least 10 metres.
                watcher.MovementThreshold = 10;

                // The handlers are attached before the start thread is launched, so no status
                // change is missed.
                watcher.StatusChanged += new EventHandler<GeoPositionStatusChangedEventArgs>(watcher_StatusChanged);
                watcher.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(watcher_PositionChanged);

                new Thread(startLocServInBackground).Start();
            }
            else
            {
                IsolatedStorageSettings.ApplicationSettings["StatutSetting"] = GeoTagRes.notOK;
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // The watcher is released when the page is left; OnNavigatedTo starts a new one.
            if (watcher != null)
            {
                watcher.Dispose();
            }
        }
    }
}
