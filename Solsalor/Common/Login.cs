using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Solsalor.Common
{
    /// <summary>
    /// The signature server's answer: the employee and the accounts it knows for the addresses
    /// that were sent.
    /// </summary>
    public class Login
    {
        public string Name { get; set; }

        public List<MailAccount> MailAccounts { get; set; } = new List<MailAccount>();

        [XmlIgnore]
        public DateTime LastSync { get; set; }
    }
}
