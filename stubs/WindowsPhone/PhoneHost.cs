// Stand-in for the phone (host): starts the app as the phone does and carries out a person's
// typed commands on it, one a line, printing what the phone shows (shared/PHONE.md).
using System;
using System.ComponentModel;
using System.Device.Location;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Controls.Maps;
using Microsoft.Phone.Shell;

namespace PhoneEmulator
{
    public static class PhoneHost
    {
        static TextReader input;
        static Assembly app;
        internal static TextWriter Out;
        internal static XElement Manifest;
        internal static PhoneApplicationFrame Frame;
        /// <summary>A chooser the app opened; carried out once its handlers return.</summary>
        internal static Action Pending;

        /// <summary>Starts the app of this assembly and runs the commands of the input until the app closes. Returns the exit code.</summary>
        public static int Run(Assembly appAssembly, TextReader commands, TextWriter output)
        {
            (app, input, Out, Frame, Pending) = (appAssembly, commands, output, null, null);
            IsolatedStorageSettings.Unload();
            GeoCoordinateWatcher.Watchers.Clear();
            GeoCoordinateWatcher.PhonePermission = GeoPositionPermission.Granted;
            Func<bool> step = Start;
            while (true)
            {
                try
                {
                    if (!step())
                        return 0;
                    while (Pending != null || Frame.Pending != null)
                        (Pending != null ? Take(ref Pending) : Take(ref Frame.Pending))();
                }
                catch (Exception e)
                {
                    var error = e is TargetInvocationException ? e.InnerException : e;
                    if (Application.Current?.OnUnhandledException(error) != true)
                    {
                        Out.WriteLine("[crash] " + error.GetType().Name + ": " + error.Message);
                        return 1;
                    }
                }
                step = () => Command(input.ReadLine());
            }
        }

        static Action Take(ref Action pending)
        {
            var action = pending;
            pending = null;
            return action;
        }

        static bool Start()
        {
            Manifest = XDocument.Load(app.GetManifestResourceStream("WMAppManifest.xml")).Descendants("App").Single();
            var startPage = Manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage").Value;
            Create("App.xaml");
            PhoneApplicationService.Current.OnLaunching();
            Frame.Navigate(new Uri("/" + startPage, UriKind.Relative));
            return true;
        }

        /// <summary>The embedded XAML of that name, found without regard to case as the phone's resource lookup does; null if none.</summary>
        internal static XDocument Xaml(Assembly assembly, string name)
        {
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, name.TrimStart('/'), StringComparison.OrdinalIgnoreCase));
            return resource == null ? null : XDocument.Load(assembly.GetManifestResourceStream(resource));
        }

        /// <summary>Creates the class that the embedded XAML of that name declares (x:Class); null if there is no such XAML.</summary>
        internal static object Create(string xamlName)
        {
            var xaml = Xaml(app, xamlName);
            return xaml == null ? null : Activator.CreateInstance(app.GetType(xaml.Root.Attribute(XamlLoader.X + "Class").Value));
        }

        /// <summary>Reads the person's answer: the first line that starts with one of the words; the last word at the end of input.</summary>
        internal static string Answer(params string[] words)
        {
            string line;
            while ((line = input.ReadLine()?.Trim()) != null)
            {
                if (words.Contains(line.Split(' ')[0]))
                    return line;
                Out.WriteLine("[error] answer " + string.Join(" or ", words));
            }
            return words.Last();
        }

        /// <summary>The app goes to the background while a phone app of its own is open, and comes back.</summary>
        internal static void InBackground(Action away)
        {
            // The page gets a null Uri here, where the phone passes the external app's Uri when
            // another app opens.
            Frame.Page.OnNavigatedFrom(new System.Windows.Navigation.NavigationEventArgs(null));
            // The app stays in memory while away and is never tombstoned, so its objects and
            // current page are still there when Activated is raised.
            PhoneApplicationService.Current.OnDeactivated();
            IsolatedStorageSettings.ApplicationSettings.Save();
            away();
            PhoneApplicationService.Current.OnActivated();
        }

        static bool Close()
        {
            PhoneApplicationService.Current.OnClosing();
            IsolatedStorageSettings.ApplicationSettings.Save();
            Out.WriteLine("[exit]");
            return false;
        }

        static bool Command(string line)
        {
            if (line == null)
                return Close();
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var page = Frame.Page;
            var command = words.FirstOrDefault();
            if (command == "back")
            {
                var cancel = new CancelEventArgs();
                page.OnBackKey(cancel);
                if (cancel.Cancel)
                    return true;
                if (Frame.BackStack.Count == 0)
                    return Close();
                Frame.GoBack();
            }
            else if (command == "screen")
                Screen(page);
            else if (command == "gps" && words.Length == 2 && words[1] == "off")
                GeoCoordinateWatcher.Fix(null);
            else if (command == "gps" && words.Length == 3 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                && double.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                GeoCoordinateWatcher.Fix(new GeoCoordinate(latitude, longitude));
            else if (command == "appbar" && int.TryParse(words.ElementAtOrDefault(1), out var number) && number >= 1 && number <= (page.ApplicationBar?.Buttons.Count ?? 0))
                page.ApplicationBar.Buttons[number - 1].OnClick();
            else if (new[] { "tap", "hold", "type", "check", "uncheck" }.Contains(command) && words.Length > 1)
                Touch(page, command, words[1], words.ElementAtOrDefault(2) ?? "");
            else if (command != null)
                Out.WriteLine("[error] unknown command: " + line);
            return true;
        }

        static void Touch(PhoneApplicationPage page, string command, string name, string text)
        {
            var element = page.FindName(name) as UIElement;
            for (var shown = element as FrameworkElement; shown != null; shown = shown.Parent)
                if (shown.Visibility == Visibility.Collapsed)
                    element = null;
            if (element == null)
            {
                Out.WriteLine("[error] no element " + name + " on the screen");
                return;
            }
            if (command == "tap")
            {
                element.OnTap();
                (element as Button)?.OnClick();
            }
            else if (command == "hold")
                element.OnHold();
            else if (command == "type" && element is TextBox box)
                box.Text = text;
            else if (command != "type" && element is ToggleButton toggle)
            {
                toggle.IsChecked = command == "check";
                if (toggle is RadioButton && command == "check")
                    foreach (var other in ((Panel)toggle.Parent).Children.OfType<RadioButton>().Where(r => r != toggle))
                        other.IsChecked = false;
            }
            else
                Out.WriteLine("[error] can't " + command + " " + name);
        }

        static void Screen(PhoneApplicationPage page)
        {
            Out.WriteLine("[screen] /" + page.GetType().Name + ".xaml");
            Show(page.Content as UIElement, 1);
            var buttons = page.ApplicationBar?.Buttons ?? new System.Collections.Generic.List<ApplicationBarIconButton>();
            for (var i = 0; i < buttons.Count; i++)
                Out.WriteLine("  appbar " + (i + 1) + ": " + buttons[i].Text);
        }

        static string Place(GeoCoordinate location)
        {
            return location == null ? "none" : FormattableString.Invariant($"{location.Latitude}, {location.Longitude}");
        }

        static void Show(UIElement element, int depth)
        {
            if (element == null || element.Visibility == Visibility.Collapsed)
                return;
            var value = element switch
            {
                TextBlock block => block.Text,
                TextBox box => box.Text,
                ToggleButton toggle => toggle.Content + (toggle.IsChecked == true ? " [checked]" : " [unchecked]"),
                ContentControl control => control.Content as string,
                Map map => "center " + Place(map.Center) + " zoom " + map.ZoomLevel.ToString(CultureInfo.InvariantCulture)
                    + " pushpins" + string.Concat(map.Children.OfType<Pushpin>().Select(p => " (" + Place(p.Location) + ")")),
                _ => null,
            };
            var name = (element as FrameworkElement)?.Name;
            Out.WriteLine(new string(' ', depth * 2) + element.GetType().Name + (string.IsNullOrEmpty(name) ? "" : " " + name) + (value == null ? "" : ": " + value));
            if (element is Panel panel)
                foreach (var child in panel.Children)
                    Show(child, depth + 1);
            else if (element is ContentControl control)
                Show(control.Content as UIElement, depth + 1);
        }
    }
}
