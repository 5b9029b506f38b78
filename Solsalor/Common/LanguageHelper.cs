/*
 * Supplies the language choices and applies one. ChangeLanguage sets the UI culture of the current
 * thread, the default for other threads and the resource class, so windows created afterwards load
 * their texts in that language, then records the code through Preferences. The single instance is
 * made by Lazy on the first use of Instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Solsalor.Common
{
    public class LanguageHelper
    {
        private static readonly Lazy<LanguageHelper> lazy =
            new Lazy<LanguageHelper>(() => new LanguageHelper());

        public static LanguageHelper Instance { get { return lazy.Value; } }

        public List<Language> GetLanguages()
        {
            return new List<Language>
            {
                new Language { Name = "English", LanguageCode = "en" },
                new Language { Name = "Deutsch", LanguageCode = "de" },
            };
        }

        /// <summary>
        /// Switches the texts of the windows opened from now on and saves the choice. Null, given
        /// when no language matches, changes nothing.
        /// </summary>
        public void ChangeLanguage(Language language)
        {
            if (language == null)
            {
                return;
            }

            var culture = new CultureInfo(language.LanguageCode);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Properties.Resources.Culture = culture;

            // When Get gives null, a new model is made, so the code is still saved.
            var preferences = Preferences.Get() ?? new PreferencesModel();
            preferences.PreferredLanguage = language.LanguageCode;
            Preferences.Save(preferences);
        }
    }
}
