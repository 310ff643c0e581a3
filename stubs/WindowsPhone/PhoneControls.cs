// Stand-in for the phone: the page, frame, toolkit switch, application bar, application service,
// Bing Maps control and ad control that GeoTag uses. None of them draws or calls a server.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Device.Location;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;
using PhoneEmulator;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
        public event EventHandler<CancelEventArgs> BackKeyPress;

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e) { }

        protected internal virtual void OnBackKeyPress(CancelEventArgs e) { }

        internal void OnBackKey(CancelEventArgs e)
        {
            BackKeyPress?.Invoke(this, e);
            OnBackKeyPress(e);
        }
    }

    /// <summary>
    /// The frame pages are shown in. A navigation asked for while the app's handlers run is kept
    /// pending and carried out by the phone after they return; a later request replaces it.
    /// </summary>
    public class PhoneApplicationFrame : UIElement
    {
        internal readonly List<PhoneApplicationPage> BackStack = new List<PhoneApplicationPage>();
        internal PhoneApplicationPage Page;
        internal Action Pending;
        readonly NavigationService service;

        public PhoneApplicationFrame()
        {
            service = new NavigationService(this);
            PhoneHost.Frame = this;
        }

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        internal void Navigate(Uri uri) => Pending = () =>
        {
            var page = (PhoneApplicationPage)PhoneHost.Create(uri.OriginalString);
            if (page == null)
            {
                var failed = new NavigationFailedEventArgs(new InvalidOperationException("No XAML file at " + uri));
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                    throw failed.Exception;
                return;
            }
            if (Page != null)
                BackStack.Add(Page);
            Show(uri, page);
        };

        internal void GoBack() => Pending = () =>
        {
            var page = BackStack[BackStack.Count - 1];
            BackStack.RemoveAt(BackStack.Count - 1);
            // A back navigation shows the page with a null Uri in the event arguments, where the
            // phone gives the Uri of the page it returns to.
            Show(null, page);
        };

        void Show(Uri uri, PhoneApplicationPage page)
        {
            Page?.OnNavigatedFrom(new NavigationEventArgs(uri));
            Page = page;
            page.NavigationService = service;
            var args = new NavigationEventArgs(uri);
            Navigated?.Invoke(this, args);
            page.OnNavigatedTo(args);
        }
    }

    /// <summary>The toolkit's page transition frame.</summary>
    public class TransitionFrame : PhoneApplicationFrame { }

    /// <summary>The toolkit's on/off switch.</summary>
    public class ToggleSwitch : ToggleButton { }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class ApplicationBarIconButton
    {
        public ApplicationBarIconButton() { }

        public ApplicationBarIconButton(Uri iconUri)
        {
            IconUri = iconUri;
        }

        public Uri IconUri { get; set; }
        public string Text { get; set; }
        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ApplicationBar
    {
        /// <summary>
        /// The bar holds icon buttons only; it has no menu items and draws nothing.
        /// </summary>
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());
        internal void OnActivated() => Activated?.Invoke(this, new ActivatedEventArgs());
        internal void OnDeactivated() => Deactivated?.Invoke(this, new DeactivatedEventArgs());
        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }
}

namespace Microsoft.Phone.Controls.Maps
{
    public class Pushpin : FrameworkElement
    {
        public GeoCoordinate Location { get; set; }
    }

    public class Map : FrameworkElement
    {
        public double ZoomLevel { get; set; } = 1;
        public GeoCoordinate Center { get; set; }
        public List<UIElement> Children { get; } = new List<UIElement>();
    }
}

namespace Microsoft.Advertising.Mobile.UI
{
    public class AdControl : FrameworkElement
    {
        public string ApplicationId { get; set; }
        public string AdUnitId { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
