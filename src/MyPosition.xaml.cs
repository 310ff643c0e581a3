/*
 * Shows the device's position on a map with a pushpin, latitude and longitude text, and a status
 * line. It also writes the status and the five-decimal coordinates to IsolatedStorageSettings. The
 * watcher starts only if AutorisationSetting is true; otherwise the page shows the not-activated
 * status at once. The status handler sets the texts and zoom level, the position handler moves the
 * pushpin and map center, and the watcher is disposed when the page is left. The two
 * application-bar buttons only navigate to other pages.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Device.Location;
using Microsoft.Phone.Controls.Maps;
using System.Threading;
using System.IO.IsolatedStorage;

namespace GeoTag
{
    public partial class MyPosition : PhoneApplicationPage
    {
        // Constructeur
        public MyPosition()
        {
            InitializeComponent();

            BuildApplicationBar();
        }

        // **********************************
        // * Variables globales de la classe
        // **********************************
        private GeoCoordinateWatcher watcher;
        /// <summary>
        /// A single pushpin is reused for every update. It is added to the map on the first
        /// position and only moved after that.
        /// </summary>
        private Pushpin myPushpin = new Pushpin();

        bool autorisation;

        // ******************************
        // * Méthodes privées de la classe
        // ******************************

        private void BuildApplicationBar()
        {
            // Built once in the constructor with two icon buttons whose labels come from the
            // localized resources.
            this.ApplicationBar = new ApplicationBar();

            ApplicationBarIconButton btSend = new ApplicationBarIconButton(new Uri("/Images/message.png", UriKind.Relative));
            ApplicationBarIconButton btCancel = new ApplicationBarIconButton(new Uri("/Images/cancel.png", UriKind.Relative));

            btSend.Text = GeoTagRes.sendPosition;
            btCancel.Text = GeoTagRes.cancel;

            btSend.Click += new EventHandler(sendMessage);
            btCancel.Click += new EventHandler(pressCancel);

            this.ApplicationBar.Buttons.Add(btSend);
            this.ApplicationBar.Buttons.Add(btCancel);
        }

        // Fonction qui gère le statut du service de localisation
        private void watcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            // Each status writes the same localized text to StatutSetting and to tbStatutValue.
            // Every non-Ready case uses zoom level 1 and a specific explanation. Ready clears the
            // explanation and zooms in to 12, ready for the pushpin to be centred.
            switch (e.Status)
            {
                case GeoPositionStatus.Disabled:
                    if (watcher.Permission == GeoPositionPermission.Denied)
                    {
                        // Cas d'un utilisateur qui n'a pas activé le service de localisation
                        IsolatedStorageSettings.ApplicationSettings["StatutSetting"] = GeoTagRes.notOK;
                        this.tbStatutValue.Text = GeoTagRes.notOK;
                        this.tbStatutValue2.Text = GeoTagRes.geolocNotActivatedStatus;
                        this.mapPosition.ZoomLevel = 1;

                    }
                    else
                    {
                        // Service de localisation non disponible
                        IsolatedStorageSettings.ApplicationSettings["StatutSetting"] = GeoTagRes.notOK;
                        this.tbStatutValue.Text = GeoTagRes.notOK;
                        this.tbStatutValue2.Text = GeoTagRes.geolocNotWorkingStatus;
                        this.mapPosition.ZoomLevel = 1;
                    }
                    break;

                case GeoPositionStatus.Initializing:
                    IsolatedStorageSettings.ApplicationSettings["StatutSetting"] = GeoTagRes.notOK;
                    this.tbStatutValue.Text = GeoTagRes.notOK;
                    this.tbStatutValue2.Text = GeoTagRes.geolocInitializingStatus;
                    this.mapPosition.ZoomLevel = 1;
                    break;

                case GeoPositionStatus.NoData:
                    IsolatedStorageSettings.ApplicationSettings["StatutSetting"] = GeoTagRes.notOK;
                    this.tbStatutValue.Text = GeoTagRes.notOK;
                    this.tbStatutValue2.Text = GeoTagRes.geolocNotAvailableStatus;
                    this.mapPosition.ZoomLevel = 1;
                    break;

                case GeoPositionStatus.Ready:
                    IsolatedStorageSettings.ApplicationSettings["StatutSetting"] = GeoTagRes.OK;
                    this.tbStatutValue.Text = GeoTagRes.OK;
                    this.tbStatutValue2.Text = "";
                    this.mapPosition.ZoomLevel = 12;
                    break;
            }
        }

        private void startLocServInBackground()
        {
            // Waits up to 60 seconds with the permission prompt suppressed, which is why
            // OnNavigatedTo runs it on its own thread.
            watcher.TryStart(true, TimeSpan.FromMilliseconds(60000));
        }

        // Fonction qui met à jour la carte et les coordonnées GPS en cas de déplacement
        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // The shown text and the stored settings use the same culture-dependent "0.00000"
            // format, so the home page's send buttons read exactly what is shown here.
            tbLatValue.Text = e.Position.Location.Latitude.ToString("0.00000");
            tbLongValue.Text = e.Position.Location.Longitude.ToString("0.00000");

            // Unlike the home page, each reading is stored without checking whether the status is
            // Ready.
            IsolatedStorageSettings.ApplicationSettings["LatitudeSetting"] = e.Position.Location.Latitude.ToString("0.00000");
            IsolatedStorageSettings.ApplicationSettings["LongitudeSetting"] = e.Position.Location.Longitude.ToString("0.00000");

            myPushpin.Location = e.Position.Location;
            this.mapPosition.Center = e.Position.Location;

            GeoTagMyPosition.Latitude = e.Position.Location.Latitude;
            GeoTagMyPosition.Longitude = e.Position.Location.Longitude;

            // The Contains check keeps the shared pushpin from being added to the map a second
            // time on later updates.
            if (!(this.mapPosition.Children.Contains(myPushpin)))
            {
                this.mapPosition.Children.Add(myPushpin);
            }

        }

        // Fonctions ApplicationBar
        public void pressCancel(object sender, EventArgs e)
        {
            // Navigates forward to a new Home page instead of going back. Home's OnNavigatedTo
            // then runs again and restarts its own watcher.
            this.NavigationService.Navigate(new Uri("/Home.xaml", UriKind.Relative));
        }

        public void sendMessage(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/sendGeoTag.xaml", UriKind.Relative));
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            IsolatedStorageSettings.ApplicationSettings.TryGetValue<bool>("AutorisationSetting", out autorisation);

            // Reads the decision that the home page stored. A missing key reads as false and takes
            // the else branch.
            if (autorisation == true)
            {
                //Pour WP7 l'appel au service de localisation se fait dans un thread à part
                watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High);
                watcher.MovementThreshold = 10;

                // Gestion des fonctions handler
                watcher.StatusChanged += new EventHandler<GeoPositionStatusChangedEventArgs>(watcher_StatusChanged);
                watcher.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(watcher_PositionChanged);

                new Thread(startLocServInBackground).Start();
            }
            else
            {
             
                    // Without permission no watcher is created, so the status handler never runs.
                    // The status is set here once, and the map keeps its default view.
                    IsolatedStorageSettings.ApplicationSettings["StatutSetting"] = GeoTagRes.notOK;
                    this.tbStatutValue.Text = GeoTagRes.notOK;
                    this.tbStatutValue2.Text = GeoTagRes.geolocNotActivatedStatus;
              
            }
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // Le service de localisation est arrêté en quittant la page, OnNavigatedTo le relance
            if (watcher != null)
            {
                // The watcher exists only if permission was granted on arrival. The null check
                // covers the case where none was created.
                watcher.Dispose();
            }
        }
    }
}
