/*
 * Keeps the user's settings as Preferences.xml in a solsalor folder under AppData. Save creates
 * that folder before writing, since it may not exist yet on a first run.
 */
using System;
using System.IO;

namespace Solsalor.Common
{
    public static class Preferences
    {
        private static string FileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "solsalor", "Preferences.xml"); }
        }

        public static PreferencesModel Get()
        {
            return XmlHelper.Restore<PreferencesModel>(FileName);
        }

        public static void Save(PreferencesModel model)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            XmlHelper.Save(model, FileName);
        }
    }
}
