using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Outlook's account collection; each item is an account with an SmtpAddress.
    /// </summary>
    [ComImport]
    [Guid("000630C4-0000-0000-C000-000000000046")]
    public interface Accounts : IEnumerable
    {
    }
}
