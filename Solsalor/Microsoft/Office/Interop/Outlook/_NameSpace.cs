using Microsoft.Office.Interop.Outlook;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// A local copy of Outlook's interop type. Only the members declared here can be called, and each
    /// DispId must match the Outlook type library.
    /// </summary>
    [ComImport]
    [Guid("00063002-0000-0000-C000-000000000046")]
    public interface _NameSpace
    {
        /// <summary>
        /// Arguments are marshalled as VARIANTs, and optional ones can be left out.
        /// </summary>
        [DispId(8453)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Logon([Optional][In][MarshalAs(UnmanagedType.Struct)] object Profile, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Password, [Optional][In][MarshalAs(UnmanagedType.Struct)] object ShowDialog, [Optional][In][MarshalAs(UnmanagedType.Struct)] object NewSession);

        /// <summary>
        /// The property and its getter use the same DispId.
        /// </summary>
        [DispId(64208)]
        Accounts Accounts
        {
            [DispId(64208)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
