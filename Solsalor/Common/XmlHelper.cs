/*
 * Saves and restores objects as XML through XmlSerializer, catching failures instead of throwing
 * them. Save overwrites the target file and reports success as a bool. Restore yields a fresh
 * default instance when the file is absent and null when reading fails. Failure text goes to
 * TextLogger, and to a message box only when the caller asks.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

namespace Solsalor.Common
{
    public class XmlHelper
    {
        /// <summary>
        /// Returns true only if serialization finished; an exception from creating the serializer,
        /// opening the file or writing is caught and turns the result false.
        /// </summary>
        public static bool Save<T>(T item, string filename, bool isMessageBoxEnabled = false)
        {
            bool retValue = true;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // StreamWriter creates or truncates the file, so a failure mid-write can leave it
                // partial.
                using (StreamWriter file = new StreamWriter(filename))
                {
                    serializer.Serialize(file, item);
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                var title = "Save: T";
                // The message holds only the file name, a blank line, then the full exception text
                // including its stack trace.
                var sb = new StringBuilder();
                sb.AppendFormat("Save failed for file: {0}", Path.GetFileName(filename));
                sb.AppendLine();
                sb.AppendLine();
                sb.Append(ex.ToString());
                TextLogger.Logger.WriteMessage(sb.ToString());
                if (isMessageBoxEnabled)
                {
                    MessageBox.Show(sb.ToString(), title, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                }
            }
            return retValue;
        }
        /// <summary>
        /// Callers must tell apart three outcomes: a restored object, a fresh new T when the file
        /// does not exist, and null when reading or parsing throws.
        /// </summary>
        public static T Restore<T>(string filename, bool isMessageBoxEnabled = false) where T : class, new()
        {
            string title = string.Format("Restore: {0}", typeof(T));
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // Deserialization skips XML it cannot map, so these handlers are the only record of it
            // in the log.
            serializer.UnknownNode += serializer_UnknownNode;
            serializer.UnknownAttribute += serializer_UnknownAttribute;
            T itemValue = new T();
            if (File.Exists(filename))
            {
                try
                {
                    // The reader detects a byte-order mark and otherwise uses UTF-8; DTDs are
                    // ignored and no external resources are resolved.
                    using (var file = new StreamReader(filename, Encoding.UTF8, true))
                    using (var reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                    {
                        itemValue = (T)serializer.Deserialize(reader);
                    }
                }
                catch (Exception ex)
                {
                    itemValue = null;
                    var sb = new StringBuilder();
                    var f = Path.GetFileName(filename);
                    // Access-denied errors get a short message without exception details; other
                    // errors add only the exception message, not the stack trace.
                    if (ex is UnauthorizedAccessException)
                    {
                        sb.AppendLine("File access denied: " + f);
                    }
                    else
                    {
                        sb.AppendLine("Restore failed for file: " + f);
                        sb.AppendLine();
                        sb.AppendLine(ex.Message);
                    }
                    TextLogger.Logger.WriteMessage(sb.ToString());
                    if (isMessageBoxEnabled)
                    {
                        MessageBox.Show(sb.ToString(), title, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    }
                }
            }
            return itemValue;
        }
        protected static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            TextLogger.Logger.WriteMessage("Unknown Node:" + e.Name + "\t" + e.Text);
        }
        protected static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            System.Xml.XmlAttribute attr = e.Attr;
            TextLogger.Logger.WriteMessage("Unknown attribute " +
            attr.Name + "='" + attr.Value + "'");
        }

    }
}
