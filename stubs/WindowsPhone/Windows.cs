// Stand-in for the phone: the Silverlight types of System.Windows that GeoTag and its XAML use.
// Nothing is drawn; elements hold their values, and TwoWay bindings write back through Set.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PhoneEmulator;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { OK, Cancel }

    public class RoutedEventArgs : EventArgs { }

    public class DependencyObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal readonly Dictionary<string, Action<object>> WriteBacks = new Dictionary<string, Action<object>>();

        protected T Get<T>([CallerMemberName] string name = null)
        {
            return values.TryGetValue(name, out var value) ? (T)value : default;
        }

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            var changed = !Equals(Get<object>(name), value);
            values[name] = value;
            if (changed && WriteBacks.TryGetValue(name, out var writeBack))
                writeBack(value);
        }
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public event EventHandler<Input.GestureEventArgs> Tap;
        public event EventHandler<Input.GestureEventArgs> Hold;

        internal void OnTap() => Tap?.Invoke(this, new Input.GestureEventArgs());
        internal void OnHold() => Hold?.Invoke(this, new Input.GestureEventArgs());
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> NameScope = new Dictionary<string, object>();
        public string Name { get; set; }
        public FrameworkElement Parent { get; internal set; }
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();

        public object FindName(string name) => NameScope.TryGetValue(name, out var element) ? element : null;
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal bool OnUnhandledException(Exception ex)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>Builds the element tree of an embedded XAML ("/Assembly;component/Page.xaml") onto the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var path = resourceLocator.OriginalString;
            XamlLoader.Load(component, PhoneHost.Xaml(component.GetType().Assembly, path.Substring(path.IndexOf("component/") + 10)));
        }
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            PhoneHost.Out.WriteLine("[message] " + (caption == "" ? "" : caption + ": ") + messageBoxText);
            if (button == MessageBoxButton.OK)
                return MessageBoxResult.OK;
            // The answer comes from the command input: only a line that is exactly ok gives OK, so
            // "ok" followed by more words gives Cancel, and the end of input also gives Cancel.
            return PhoneHost.Answer("ok", "cancel") == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public sealed class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool CanGoBack => frame.BackStack.Count > 0;

        public bool Navigate(Uri source)
        {
            frame.Navigate(source);
            return true;
        }

        /// <summary>
        /// Returns nothing, while the phone's RemoveBackEntry returns the removed journal entry.
        /// </summary>
        public void RemoveBackEntry() => frame.BackStack.RemoveAt(frame.BackStack.Count - 1);
    }
}

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// An unset Text reads as null here, while a TextBlock's Text defaults to an empty string.
        /// </summary>
        public string Text { get => Get<string>(); set => Set(value); }
    }

    public class TextBox : FrameworkElement
    {
        /// <summary>
        /// An unset Text reads as null here, while a TextBox's Text defaults to an empty string.
        /// </summary>
        public string Text { get => Get<string>(); set => Set(value); }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get => Get<object>(); set => Set(value); }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class HyperlinkButton : Button { }

    public class ToggleButton : ContentControl
    {
        /// <summary>
        /// An unset IsChecked reads as null here, unlike ToggleButton, whose IsChecked defaults to
        /// false.
        /// </summary>
        public bool? IsChecked { get => Get<bool?>(); set => Set(value); }
    }

    public class RadioButton : ToggleButton { }

    public class CheckBox : ToggleButton { }
}

namespace System.ComponentModel
{
    public static class DesignerProperties
    {
        /// <summary>
        /// Always false; the real property is true while a design tool hosts the code.
        /// </summary>
        public static bool IsInDesignTool => false;
    }
}
