/*
 * View model for the main window that exposes the list of languages and tracks the selected one.
 * Each selection is passed straight to LanguageHelper. On construction it picks a saved preferred
 * language, or falls back to the configured culture. Its command opens a web page for a mail
 * account.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Solsalor.Common;
using TextLogger;

namespace Solsalor.ViewModels
{
    public class MainWindowViewModel : DependencyObject
    {
        private ICommand _clickCommand;
        private Language _selectedLanguage;

        public Login Data { get; set; }


        public ICommand ClickCommand
        {
            get
            {
                // The command is created on first read and then reused. It can always execute.
                return _clickCommand ?? (_clickCommand = new Command(OpenWebseite, parameter => true));
            }
        }

        public List<Language> Languages { get; set; }

        public Language SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                _selectedLanguage = value;
                // Every assignment is forwarded, including a null from a failed lookup in the
                // constructor.
                LanguageHelper.Instance.ChangeLanguage(_selectedLanguage);
            }
        }

        public MainWindowViewModel()
        {
            Languages = LanguageHelper.Instance.GetLanguages();

            PreferencesModel result = Preferences.Get();
            // The preference is used only when it exists and names a language. If no entry in
            // Languages has a matching code, SelectedLanguage becomes null.
            if (result != null && !string.IsNullOrEmpty(result.PreferredLanguage))
            {
                SelectedLanguage = Languages.FirstOrDefault(d => d.LanguageCode == result.PreferredLanguage);
            }
            else
            {
                SelectedLanguage = Languages.FirstOrDefault(d => d.LanguageCode == Properties.Settings.Default.Culture);
            }
        }

        private void OpenWebseite(object command)
        {
            // The command does nothing unless its parameter is a MailAccount.
            MailAccount account = command as MailAccount;
            try
            {
                if (account != null)
                {
                    string acivationcode = account.ActivationCode;
                    string website = ConfigurationManager.AppSettings["webHost"];
                    string employeeId = account.Id;
                    // With a webHost value H, code ABC and id 7, this gives
                    // "H#/datacompletion/employee?ac=ABC&eid=7". The values are joined as they
                    // are, without encoding.
                    string url = website + "#/datacompletion/employee?ac=" + acivationcode + "&eid=" + employeeId;
                    Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                // Any error from building or opening the URL is logged and not rethrown.
                Logger.WriteMessage("found error in function btnSync_Click(for hifle)----- " + ex.Message);
            }
        }
    }
}
