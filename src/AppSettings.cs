/*
 * Keeps the app's user preferences in the platform's isolated-storage application settings and
 * exposes each one as a typed property. Each getter calls GetValueOrDefault with its key constant
 * and a fallback, so a key that was never written reads as that fallback and is not stored. Each
 * setter calls AddOrUpdateValue and then calls Save only if that reports a change, so every real
 * change is written to storage at once. The store is picked up in the constructor, so every member
 * needs an instance built outside the design tool.
 */
using System;
using System.ComponentModel;
using System.IO.IsolatedStorage;

namespace GeoTag
{
    /// <summary>
    /// A managed wrapper for the IsolatedStorageSettings class
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// The application-wide settings dictionary this instance reads and writes; every member
        /// goes through it.
        /// </summary>
        IsolatedStorageSettings settings;

        public AppSettings()
        {
            // The designer runs this constructor outside a real app, so the store is fetched only
            // at run time and the field stays unassigned in the design tool.
            if (!DesignerProperties.IsInDesignTool)
            {
                settings = IsolatedStorageSettings.ApplicationSettings;
            }
        }

        /// <summary>
        /// Update a setting value for our application. If the setting does not
        /// exist, then add the setting.
        /// </summary>
        /// <returns>True if new value is different from old value</returns>
        public bool AddOrUpdateValue(string Key, Object value)
        {
            // The result tells the property setters whether a Save is needed.
            bool valueChanged = false;

            // If the key exists
            if (settings.Contains(Key))
            {
                // If the value has changed
                if (!Object.Equals(settings[Key], value))
                {
                    // Store the new value
                    settings[Key] = value;
                    // Object.Equals compares by value, so a boxed bool or an equal string counts
                    // as unchanged. Storing "abc" over "abc" leaves this false and skips the
                    // write.
                    valueChanged = true;
                }
            }
            // Otherwise create the key.
            else
            {
                // A missing key is always reported as changed, even when the value matches the
                // getter's fallback. For example, the first time rbBingSetting is set to true,
                // true is stored and saved although the getter already returned true.
                settings.Add(Key, value);
                valueChanged = true;
            }
            // A true result only means the in-memory dictionary changed; nothing is written until
            // Save is called.
            return valueChanged;
        }

        /// <summary>
        /// Get the current value of the setting, or if it is not found, return the
        /// default value.
        /// </summary>
        public T GetValueOrDefault<T>(string Key, T defaultValue)
        {
            T value;

            // If the key exists, retrieve the value.
            if (settings.Contains(Key))
            {
                // The cast unboxes the stored object, so the stored value must have exactly type
                // T; a bool read back as string, for example, throws InvalidCastException.
                value = (T)settings[Key];
            }
            // Otherwise, use the default value.
            else
            {
                // The fallback is returned but not stored, so later reads keep using it until a
                // setter writes the key.
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Save the settings.
        /// </summary>
        public void Save()
        {
            // Writes the whole settings dictionary, not just one key, so any unsaved changes made
            // through AddOrUpdateValue are written as well.
            settings.Save();
        }


        #region // LIST OF PROPERTIES //

        // Key names for app settings
        private const string AutorisationAskedSettingKeyName = "AutorisationAskedSetting";
        /// <summary>
        /// These strings are the stored keys. If one is changed, values saved under the old string
        /// are no longer found, and the getter returns its fallback.
        /// </summary>
        private const string AutorisationSettingKeyName = "AutorisationSetting";
        private const string StatutSettingKeyName = "StatutSetting";
        private const string LatitudeSettingKeyName = "LatitudeSetting";
        private const string LongitudeSettingKeyName = "LongitudeSetting";
        private const string MessageSettingKeyName = "MessageSetting";

        private const string Contact1ContentSettingKeyName = "Contact1ContentSetting";
        private const string Contact2ContentSettingKeyName = "Contact2ContentSetting";
        private const string Contact3ContentSettingKeyName = "Contact3ContentSetting";
        private const string Contact4ContentSettingKeyName = "Contact4ContentSetting";

        private const string Contact1NumberSettingKeyName = "Contact1NumberSetting";
        private const string Contact2NumberSettingKeyName = "Contact2NumberSetting";
        private const string Contact3NumberSettingKeyName = "Contact3NumberSetting";
        private const string Contact4NumberSettingKeyName = "Contact4NumberSetting";

        private const string Contact1SelectedSettingKeyName = "Contact1SelectedSetting";
        private const string Contact2SelectedSettingKeyName = "Contact2SelectedSetting";
        private const string Contact3SelectedSettingKeyName = "Contact3SelectedSetting";
        private const string Contact4SelectedSettingKeyName = "Contact4SelectedSetting";

        private const string FacebookConnectSettingKeyName = "FacebookConnectSetting";

        private const string rbBingSettingKeyName = "rbBingSetting";
        private const string rbLatLongSettingKeyName = "rbLatLongSetting";
        private const string rbBothSettingKeyName = "rbBothSetting";
        private const string cbSignatureSettingKeyName = "cbSignatureSetting";



        // Store boolean if autorisation for use geoloc was asked (only once)
        public bool AutorisationAskedSetting
        {
            get
            {
                // Reads false until the key has been written, so a first run behaves as if the
                // question was never asked.
                return GetValueOrDefault<bool>(AutorisationAskedSettingKeyName, false);
            }
            set
            {
                // Same pattern as every setter below: Save runs only when AddOrUpdateValue reports
                // a new or different value, so repeated equal assignments cause no storage writes.
                if (AddOrUpdateValue(AutorisationAskedSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store boolean if geoloc autorization is true or false (switch button in settings page)
        public bool AutorisationSetting
        {
            get
            {
                return GetValueOrDefault<bool>(AutorisationSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(AutorisationSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Statut Geoloc
        public string StatutSetting
        {
            get
            {
                // The fallback is a resource string looked up on every read through GeoTagRes, so
                // its text follows the resource culture at that moment and is never stored.
                return GetValueOrDefault<string>(StatutSettingKeyName, GeoTagRes.notOK);
            }
            set
            {
                if (AddOrUpdateValue(StatutSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Latitude
        public string LatitudeSetting
        {
            get
            {
                // The fallback "0.0000" is a string, not a number; callers parse it themselves.
                return GetValueOrDefault<string>(LatitudeSettingKeyName, "0.0000");
            }
            set
            {
                // A decimal comma becomes a dot before the value is compared and stored. For
                // example, "48,8566" is stored as "48.8566", and a later set of "48.8566" finds it
                // equal and skips Save. Since Replace is called on the value, it must not be null.
                if (AddOrUpdateValue(LatitudeSettingKeyName, value.Replace(',', '.')))
                {
                    Save();
                }
            }
        }

        // Store Longitude
        public string LongitudeSetting
        {
            get
            {
                return GetValueOrDefault<string>(LongitudeSettingKeyName, "0.0000");
            }
            set
            {
                // Same comma-to-dot step as the latitude setter, so both coordinates are stored
                // with a dot.
                if (AddOrUpdateValue(LongitudeSettingKeyName, value.Replace(',', '.')))
                {
                    Save();
                }
            }
        }

        // Store Message
        public string MessageSetting
        {
            get
            {
                // An unset message reads as the empty string.
                return GetValueOrDefault<string>(MessageSettingKeyName, "");
            }
            set
            {
                if (AddOrUpdateValue(MessageSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 1
        public string Contact1ContentSetting
        {
            get
            {
                // An unset contact slot reads as the localized addContact text rather than an
                // empty string, so the placeholder shown depends on the current resource culture.
                return GetValueOrDefault<string>(Contact1ContentSettingKeyName, GeoTagRes.addContact);
            }
            set
            {
                if (AddOrUpdateValue(Contact1ContentSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 2
        public string Contact2ContentSetting
        {
            get
            {
                return GetValueOrDefault<string>(Contact2ContentSettingKeyName, GeoTagRes.addContact);
            }
            set
            {
                if (AddOrUpdateValue(Contact2ContentSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 3
        public string Contact3ContentSetting
        {
            get
            {
                return GetValueOrDefault<string>(Contact3ContentSettingKeyName, GeoTagRes.addContact);
            }
            set
            {
                if (AddOrUpdateValue(Contact3ContentSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 4
        public string Contact4ContentSetting
        {
            get
            {
                return GetValueOrDefault<string>(Contact4ContentSettingKeyName, GeoTagRes.addContact);
            }
            set
            {
                if (AddOrUpdateValue(Contact4ContentSettingKeyName, value))
                {
                    Save();
                }
            }
        }




        // Store Contact 1 Number
        public string Contact1NumberSetting
        {
            get
            {
                // An unset number reads as the empty string, unlike the content fallback above.
                return GetValueOrDefault<string>(Contact1NumberSettingKeyName, "");
            }
            set
            {
                if (AddOrUpdateValue(Contact1NumberSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 2 Number
        public string Contact2NumberSetting
        {
            get
            {
                return GetValueOrDefault<string>(Contact2NumberSettingKeyName, "");
            }
            set
            {
                if (AddOrUpdateValue(Contact2NumberSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 3 Number
        public string Contact3NumberSetting
        {
            get
            {
                return GetValueOrDefault<string>(Contact3NumberSettingKeyName, "");
            }
            set
            {
                if (AddOrUpdateValue(Contact3NumberSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 4 Number
        public string Contact4NumberSetting
        {
            get
            {
                return GetValueOrDefault<string>(Contact4NumberSettingKeyName, "");
            }
            set
            {
                if (AddOrUpdateValue(Contact4NumberSettingKeyName, value))
                {
                    Save();
                }
            }
        }




        // Store Contact 1 selected
        public bool Contact1SelectedSetting
        {
            get
            {
                // The four selection flags start false, so no contact counts as selected until a
                // setter stores true.
                return GetValueOrDefault<bool>(Contact1SelectedSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(Contact1SelectedSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 2 selected
        public bool Contact2SelectedSetting
        {
            get
            {
                return GetValueOrDefault<bool>(Contact2SelectedSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(Contact2SelectedSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 3 selected
        public bool Contact3SelectedSetting
        {
            get
            {
                return GetValueOrDefault<bool>(Contact3SelectedSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(Contact3SelectedSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Contact 4 selected
        public bool Contact4SelectedSetting
        {
            get
            {
                return GetValueOrDefault<bool>(Contact4SelectedSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(Contact4SelectedSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        // Store Facebook Connect
        public bool FacebookConnectSetting
        {
            get
            {
                return GetValueOrDefault<bool>(FacebookConnectSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(FacebookConnectSettingKeyName, value))
                {
                    Save();
                }
            }
        }



        // Store Boolean for the 3 radio Buttons
        public bool rbBingSetting
        {
            get
            {
                // Only this one of the three radio flags reads true by default, so an untouched
                // install reports rbBingSetting as the active choice.
                return GetValueOrDefault<bool>(rbBingSettingKeyName, true);
            }
            set
            {
                if (AddOrUpdateValue(rbBingSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Each radio flag has its own key, and setting one does not change the others. Keeping
        /// only one of the three true is left to the code that assigns them.
        /// </summary>
        public bool rbLatLongSetting
        {
            get
            {
                return GetValueOrDefault<bool>(rbLatLongSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(rbLatLongSettingKeyName, value))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Defaults to false, like rbLatLongSetting, so both stay off until written.
        /// </summary>
        public bool rbBothSetting
        {
            get
            {
                return GetValueOrDefault<bool>(rbBothSettingKeyName, false);
            }
            set
            {
                if (AddOrUpdateValue(rbBothSettingKeyName, value))
                {
                    Save();
                }
            }
        }




        // Store Boolean if signature is activated
        public bool cbSignatureSetting
        {
            get
            {
                // The signature flag reads true until the user turns it off, so a fresh install
                // counts as signature on.
                return GetValueOrDefault<bool>(cbSignatureSettingKeyName, true);
            }
            set
            {
                if (AddOrUpdateValue(cbSignatureSettingKeyName, value))
                {
                    Save();
                }
            }
        }


        #endregion
    }
}
