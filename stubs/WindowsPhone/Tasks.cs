// Stand-in for the phone: its own apps (messaging, mail, share, store, contact picker) and the
// store's licence. Each app prints what it opens with; the picker reads the person's answer.
using System;
using PhoneEmulator;

namespace Microsoft.Phone.Tasks
{
    public enum TaskResult { OK, Cancel }

    public class TaskEventArgs : EventArgs
    {
        public TaskResult TaskResult { get; internal set; }
    }

    public class PhoneNumberResult : TaskEventArgs
    {
        public string PhoneNumber { get; internal set; }
        public string DisplayName { get; internal set; }
    }

    public class SmsComposeTask
    {
        public string To { get; set; }
        public string Body { get; set; }

        public void Show() => PhoneHost.Out.WriteLine("[sms] to: " + To + "\nbody:\n" + Body);
    }

    public class EmailComposeTask
    {
        public string Subject { get; set; }
        public string Body { get; set; }

        public void Show() => PhoneHost.Out.WriteLine("[mail] subject: " + Subject + "\nbody:\n" + Body);
    }

    public class ShareLinkTask
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public Uri LinkUri { get; set; }

        public void Show() => PhoneHost.Out.WriteLine("[share] title: " + Title + "\nmessage:\n" + Message + "\nlink: " + LinkUri.AbsoluteUri);
    }

    public class MarketplaceDetailTask
    {
        /// <summary>Opens the store page of this app (the manifest's title and product ID); nothing is bought.</summary>
        public void Show() => PhoneHost.Out.WriteLine("[marketplace] " + PhoneHost.Manifest.Attribute("Title")?.Value + " " + PhoneHost.Manifest.Attribute("ProductID")?.Value);
    }

    /// <summary>
    /// The contact picker. The app goes to the background while it is open and comes back with
    /// the person's answer: `pick NUMBER NAME...` or `cancel`.
    /// </summary>
    public class PhoneNumberChooserTask
    {
        public event EventHandler<PhoneNumberResult> Completed;

        public void Show()
        {
            if (PhoneHost.Pending != null)
                throw new InvalidOperationException("Another chooser is being shown.");
            PhoneHost.Pending = () =>
            {
                var result = new PhoneNumberResult { TaskResult = TaskResult.Cancel };
                PhoneHost.InBackground(() =>
                {
                    PhoneHost.Out.WriteLine("[contacts] choose a phone number: pick NUMBER NAME... or cancel");
                    var answer = PhoneHost.Answer("pick", "cancel").Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    if (answer[0] == "pick" && answer.Length > 1)
                    {
                        result.TaskResult = TaskResult.OK;
                        result.PhoneNumber = answer[1];
                        result.DisplayName = answer.Length > 2 ? answer[2] : "";
                    }
                });
                Completed?.Invoke(this, result);
                PhoneHost.Frame.Page.OnNavigatedTo(new System.Windows.Navigation.NavigationEventArgs(null));
            };
        }
    }
}

namespace Microsoft.Phone.Marketplace
{
    public class LicenseInformation
    {
        /// <summary>The store answers trial. Only the test assembly may switch this on.</summary>
        internal static bool FullVersion;

        public bool IsTrial() => !FullVersion;
    }
}
