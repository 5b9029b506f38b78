// Stand-in for Microsoft Outlook's COM application, for machines without Outlook. CreateObject
// ("Outlook.Application") finds this class by its ProgId when it lies beside the program. Its
// accounts are read from the file named by the environment variable OUTLOOK_ACCOUNTS, one SMTP
// address a line; without that file there are no accounts.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    [ProgId("Outlook.Application")]
    public class Application
    {
        public _NameSpace GetNamespace(string type)
        {
            return new NameSpace();
        }
    }

    public class NameSpace : _NameSpace
    {
        public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
        {
        }

        public Accounts Accounts
        {
            get { return new AccountList(); }
        }
    }

    public class AccountList : Accounts
    {
        public IEnumerator GetEnumerator()
        {
            var file = Environment.GetEnvironmentVariable("OUTLOOK_ACCOUNTS");
            var lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            return lines.Where(line => line.Trim() != "").Select(line => new Account { SmtpAddress = line.Trim() }).GetEnumerator();
        }
    }

    public class Account
    {
        public string SmtpAddress { get; set; }
    }
}
