/*
 * Stored settings; PreferredLanguage holds a code from GetLanguages, such as "de".
 */
namespace Solsalor.Common
{
    public class PreferencesModel
    {
        public string PreferredLanguage { get; set; }
    }
}
