/*
 * Lets the user keep up to four contacts in numbered slots. Each slot N, from 1 to 4, is backed by
 * the isolated storage keys ContactNNumberSetting, ContactNSelectedSetting and
 * ContactNContentSetting. Tapping a slot's button opens that slot's phone number chooser, and its
 * Completed handler stores the number, shows the name and number on the button and marks the slot
 * selected. Holding a button asks for confirmation, then clears the slot's number, flag and button
 * text. The constructor resets the content setting of every unselected slot, and each arrival on
 * the page shows a trial notice when the license check in App reports a trial.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Navigation;
using Microsoft.Phone.Tasks;

namespace GeoTag
{
    public partial class AdvancedTagSettings : PhoneApplicationPage
    {
        /// <summary>
        /// Each chooser serves one slot, and its own Completed handler writes only that slot's
        /// keys, so a returned pick never has to say which slot started it.
        /// </summary>
        PhoneNumberChooserTask phoneNumberChooserTask1;
        PhoneNumberChooserTask phoneNumberChooserTask2;
        PhoneNumberChooserTask phoneNumberChooserTask3;
        PhoneNumberChooserTask phoneNumberChooserTask4;
        
        /// <summary>
        /// Hooks each chooser to its handler. Then, for each slot, it reads the selected flag and
        /// resets the content setting when the slot is empty.
        /// </summary>
        public AdvancedTagSettings()
        {
            InitializeComponent();

            phoneNumberChooserTask1 = new PhoneNumberChooserTask();
            phoneNumberChooserTask2 = new PhoneNumberChooserTask();
            phoneNumberChooserTask3 = new PhoneNumberChooserTask();
            phoneNumberChooserTask4 = new PhoneNumberChooserTask();

            // The four subscriptions pair chooser N with handler N; crossing them would store a
            // pick in the wrong slot's keys and button.
            phoneNumberChooserTask1.Completed += new EventHandler<PhoneNumberResult>(phoneNumberChooserTask1_Completed);
            phoneNumberChooserTask2.Completed += new EventHandler<PhoneNumberResult>(phoneNumberChooserTask2_Completed);
            phoneNumberChooserTask3.Completed += new EventHandler<PhoneNumberResult>(phoneNumberChooserTask3_Completed);
            phoneNumberChooserTask4.Completed += new EventHandler<PhoneNumberResult>(phoneNumberChooserTask4_Completed);

            // Restore settings
            bool contact1Selected = false;
            // TryGetValue leaves contact1Selected false when the key has never been stored.
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("Contact1SelectedSetting", out contact1Selected);
            // A slot that is not selected gets the "add contact" text in its content setting; a
            // selected slot keeps its stored contact.
            if (!contact1Selected)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact1ContentSetting"] = GeoTagRes.addContact;
                
            }

            bool contact2Selected = false;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("Contact2SelectedSetting", out contact2Selected);
            if (!contact2Selected)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact2ContentSetting"] = GeoTagRes.addContact;
            }

            bool contact3Selected = false;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("Contact3SelectedSetting", out contact3Selected);
            if (!contact3Selected)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact3ContentSetting"] = GeoTagRes.addContact;
            }

            bool contact4Selected = false;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("Contact4SelectedSetting", out contact4Selected);
            if (!contact4Selected)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact4ContentSetting"] = GeoTagRes.addContact;
            }
        }

        /// <summary>
        /// Writes only when the chooser returns OK; a cancelled pick leaves the stored number, flag
        /// and button text as they were. For display name D and number P, the button shows D on its
        /// first line and P on the second. Setting the selected flag to true makes the constructor
        /// keep this slot's content setting next time.
        /// </summary>
        private void phoneNumberChooserTask1_Completed(object sender, PhoneNumberResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact1NumberSetting"] = e.PhoneNumber;
                contact1.Content = e.DisplayName + "\n" + e.PhoneNumber;
                IsolatedStorageSettings.ApplicationSettings["Contact1SelectedSetting"] = true;
            }
        }

        /// <summary>
        /// Same steps as slot 1, on the Contact2 keys and the contact2 button.
        /// </summary>
        private void phoneNumberChooserTask2_Completed(object sender, PhoneNumberResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact2NumberSetting"] = e.PhoneNumber;
                contact2.Content = e.DisplayName + "\n" + e.PhoneNumber;
                IsolatedStorageSettings.ApplicationSettings["Contact2SelectedSetting"] = true;
            }
        }

        /// <summary>
        /// Same steps as slot 1, on the Contact3 keys and the contact3 button.
        /// </summary>
        private void phoneNumberChooserTask3_Completed(object sender, PhoneNumberResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact3NumberSetting"] = e.PhoneNumber;
                contact3.Content = e.DisplayName + "\n" + e.PhoneNumber;
                IsolatedStorageSettings.ApplicationSettings["Contact3SelectedSetting"] = true;
            }
        }

        /// <summary>
        /// Same steps as slot 1, on the Contact4 keys and the contact4 button.
        /// </summary>
        private void phoneNumberChooserTask4_Completed(object sender, PhoneNumberResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                IsolatedStorageSettings.ApplicationSettings["Contact4NumberSetting"] = e.PhoneNumber;
                contact4.Content = e.DisplayName + "\n" + e.PhoneNumber;
                IsolatedStorageSettings.ApplicationSettings["Contact4SelectedSetting"] = true;
            }
        }

        /// <summary>
        /// Returns true only when the user presses OK in the confirmation box. Any other result
        /// gives false, and the caller then changes nothing.
        /// </summary>
        public bool deleteContact()
        {
            if (MessageBox.Show(GeoTagRes.deleteContactMsg, GeoTagRes.deleteContactMsgTitle, MessageBoxButton.OKCancel) == MessageBoxResult.OK) {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// The slot counts as empty when the button's text equals the add-contact text, and then
        /// only a notice is shown, with no confirmation. Otherwise, after confirmation, the button
        /// text, the stored number (set to an empty string) and the selected flag are reset
        /// together, so the constructor treats the slot as unselected from then on.
        /// </summary>
        private void contact1Btn_Hold(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (String.Compare(contact1.Content.ToString(), GeoTagRes.addContact) == 0)
            {
                MessageBox.Show(GeoTagRes.noContactFound);
            }
            else
            {
                if (deleteContact())
                {
                    contact1.Content = GeoTagRes.addContact;
                    IsolatedStorageSettings.ApplicationSettings["Contact1NumberSetting"] = "";
                    IsolatedStorageSettings.ApplicationSettings["Contact1SelectedSetting"] = false;
                }
            }
        }

        /// <summary>
        /// Slot 2 counterpart of contact1Btn_Hold, on the Contact2 keys.
        /// </summary>
        private void contact2Btn_Hold(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (String.Compare(contact2.Content.ToString(), GeoTagRes.addContact) == 0)
            {
                MessageBox.Show(GeoTagRes.noContactFound);
            }
            else
            {
                if (deleteContact())
                {
                    contact2.Content = GeoTagRes.addContact;
                    IsolatedStorageSettings.ApplicationSettings["Contact2NumberSetting"] = "";
                    IsolatedStorageSettings.ApplicationSettings["Contact2SelectedSetting"] = false;
                }
            }
        }

        /// <summary>
        /// Slot 3 counterpart of contact1Btn_Hold, on the Contact3 keys.
        /// </summary>
        private void contact3Btn_Hold(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (String.Compare(contact3.Content.ToString(), GeoTagRes.addContact) == 0)
            {
                MessageBox.Show(GeoTagRes.noContactFound);
            }
            else
            {
                if (deleteContact())
                {
                    contact3.Content = GeoTagRes.addContact;
                    IsolatedStorageSettings.ApplicationSettings["Contact3NumberSetting"] = "";
                    IsolatedStorageSettings.ApplicationSettings["Contact3SelectedSetting"] = false;
                }
            }
        }

        /// <summary>
        /// Slot 4 counterpart of contact1Btn_Hold, on the Contact4 keys.
        /// </summary>
        private void contact4Btn_Hold(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (String.Compare(contact4.Content.ToString(), GeoTagRes.addContact) == 0)
            {
                MessageBox.Show(GeoTagRes.noContactFound);
            }
            else
            {
                if (deleteContact())
                {
                    contact4.Content = GeoTagRes.addContact;
                    IsolatedStorageSettings.ApplicationSettings["Contact4NumberSetting"] = "";
                    IsolatedStorageSettings.ApplicationSettings["Contact4SelectedSetting"] = false;
                }
            }
        }

        /// <summary>
        /// Show can throw InvalidOperationException, which is caught here and reported with a
        /// generic error message instead of ending the app.
        /// </summary>
        private void contact1_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                phoneNumberChooserTask1.Show();
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

        /// <summary>
        /// Slot 2 counterpart of contact1_Tap.
        /// </summary>
        private void contact2_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                phoneNumberChooserTask2.Show();
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

        /// <summary>
        /// Slot 3 counterpart of contact1_Tap.
        /// </summary>
        private void contact3_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                phoneNumberChooserTask3.Show();
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

        /// <summary>
        /// Slot 4 counterpart of contact1_Tap.
        /// </summary>
        private void contact4_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                phoneNumberChooserTask4.Show();
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(GeoTagRes.unknowError);
            }
        }

        /// <summary>
        /// BackKeyPress callback for the PhoneApplicationPage.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opens Home.xaml through a new navigation instead of stepping back; the event is not
            // cancelled here.
            NavigationService.Navigate(new Uri("/Home.xaml", UriKind.Relative));
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

            base.OnNavigatedTo(e);
                try
                {
                    // The cast yields null if Application.Current is not an App. The resulting
                    // exception, like any other from this block, is swallowed, and no message is
                    // shown. The trial notice appears on every arrival at the page while IsTrial
                    // is true.
                    if ((Application.Current as App).IsTrial)
                    {
                        MessageBox.Show(GeoTagRes.trialVersionMsg, GeoTagRes.trialVersionMsgTitle, MessageBoxButton.OK);
                    }
                }
                catch
                {
                }
                

            }

        }
    }
