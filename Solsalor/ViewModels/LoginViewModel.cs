/*
 * View model for the login window's language picker; choosing a language applies it at once
 * through LanguageHelper.
 */
using Solsalor.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solsalor.ViewModels
{
    using System.Windows;

    class LoginViewModel : DependencyObject
    {
        private Language _selectedLanguage;

        public List<Language> Languages { get; set; }

        public Language SelectedLanguage
        {
            get { return _selectedLanguage; }
            // The setter also runs on the constructor's assignment, so creating the view model
            // already switches the language.
            set
            {
                _selectedLanguage = value;
                Solsalor.Common.LanguageHelper.Instance.ChangeLanguage(_selectedLanguage);
            }
        }

        public LoginViewModel()
        {
            this.Languages = Solsalor.Common.LanguageHelper.Instance.GetLanguages();
            var model = Common.Preferences.Get();
            if (model != null && !String.IsNullOrEmpty(model.PreferredLanguage))
            {
                // The saved preference wins over the Culture setting; if no language code matches,
                // FirstOrDefault yields null and null is passed to ChangeLanguage.
                this.SelectedLanguage = Languages.FirstOrDefault(d => d.LanguageCode == model.PreferredLanguage);
            }
            else
            {
                this.SelectedLanguage = Languages.FirstOrDefault(d => d.LanguageCode == Properties.Settings.Default.Culture);
            }
        }
    }
}
