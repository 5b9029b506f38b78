/*
 * One account in the server's Login answer. The XML serializer fills the strings, and Status,
 * which is excluded from the XML, is set by GetLogin from the local signature file.
 */
using System.Xml.Serialization;

namespace Solsalor.Common
{
    public class MailAccount
    {
        public string Id { get; set; }

        public string ActivationCode { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// The HTML signature for Outlook.
        /// </summary>
        public string Signature { get; set; }

        [XmlIgnore]
        public Converter.ImageStatusEnum Status { get; set; }
    }
}
