// Stand-in for the company's signature server. It answers the two requests the program makes:
//   GET <prefix>api/easysync/v2/login?emails=a,b  the <Login> of the employee owning the addresses,
//                                                 with the accounts asked for and their signatures
//   GET <prefix>SolsalorSyncVersionNo.txt          the program's current version
// Anything else is 404. Employees, the signature template and the version come from an XML file
// (SignatureServer.xml beside it), read anew for every request.
// Start: SignatureServer.exe http://127.0.0.1:8080/ [data file]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SignatureServer
{
    public class SignatureServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFile;

        public SignatureServer(string prefix, string dataFile)
        {
            _listener.Prefixes.Add(prefix);
            _dataFile = dataFile;
        }

        public static void Main(string[] args)
        {
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignatureServer.xml");
            using (var server = new SignatureServer(args[0], dataFile))
            {
                server.Start();
                Console.WriteLine("Signature server on " + args[0] + ", press Enter to stop");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var data = XDocument.Load(_dataFile).Root;
            var path = context.Request.Url.AbsolutePath;
            string body = null;
            if (path.EndsWith("/api/easysync/v2/login"))
            {
                body = Login(data, context.Request.QueryString["emails"] ?? "").ToString();
            }
            else if (path.EndsWith("/SolsalorSyncVersionNo.txt"))
            {
                body = (string)data.Attribute("version");
            }

            var response = context.Response;
            if (body == null)
            {
                response.StatusCode = 404;
            }
            else
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                response.ContentType = path.EndsWith(".txt") ? "text/plain" : "application/xml";
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }

        /// <summary>
        /// The employee owning the first known address, with each address asked for that is
        /// theirs; without a match a Login without accounts.
        /// </summary>
        private static XElement Login(XElement data, string emails)
        {
            var asked = emails.Split(',').Select(e => e.Trim()).Where(e => e != "").ToList();
            var employee = data.Elements("Employee").FirstOrDefault(em => Addresses(em).Intersect(asked, StringComparer.OrdinalIgnoreCase).Any());
            if (employee == null)
            {
                return new XElement("Login");
            }

            var template = (string)data.Element("Template");
            return new XElement("Login",
                new XElement("Name", (string)employee.Attribute("name")),
                new XElement("MailAccounts", Addresses(employee).Where(a => asked.Contains(a, StringComparer.OrdinalIgnoreCase)).Select(address =>
                    new XElement("MailAccount",
                        new XElement("Id", (string)employee.Attribute("id")),
                        new XElement("ActivationCode", (string)employee.Attribute("activationCode")),
                        new XElement("Email", address),
                        new XElement("Signature", template
                            .Replace("{Name}", WebUtility.HtmlEncode((string)employee.Attribute("name")))
                            .Replace("{Id}", WebUtility.HtmlEncode((string)employee.Attribute("id")))
                            .Replace("{ActivationCode}", WebUtility.HtmlEncode((string)employee.Attribute("activationCode")))
                            .Replace("{Email}", WebUtility.HtmlEncode(address)))))));
        }

        private static System.Collections.Generic.IEnumerable<string> Addresses(XElement employee)
        {
            return employee.Elements("Address").Select(a => a.Value.Trim());
        }
    }
}
