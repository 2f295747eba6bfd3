/*
 * Resolves the default Contacts folder of Outlook's MAPI session, logging on first and releasing
 * the namespace COM object afterwards.
 */
using System;
using System.Runtime.InteropServices;
using AddinExpress.MSO;

namespace DalneBex.OfficeUtils
{
    internal class OutlookUtils
    {
        /// <summary>
        /// Gets the default address book.
        /// </summary>
        /// <param name="outlookApp">The outlook app.</param>
        public static Microsoft.Office.Interop.Outlook.MAPIFolder GetDefaultAddressBook(Microsoft.Office.Interop.Outlook.Application outlookApp)
        {
            Microsoft.Office.Interop.Outlook._NameSpace session;

            session = outlookApp.GetNamespace("MAPI");

            if (session != null)
            {
                try
                {
                    // Logs on with the profile name shown, with no dialog and no new session,
                    // before the folder lookup.
                    session.Logon("Outlook", Type.Missing, false, false);

                    Microsoft.Office.Interop.Outlook.MAPIFolder addressBook;

                    addressBook = session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);

                    return addressBook;
                }
                finally
                {
                    // Runs even if logon or lookup throws; only the namespace is released, so the
                    // caller owns the returned folder.
                    Marshal.ReleaseComObject(session);
                }
            }
            // Reached only when GetNamespace returned null.
            return null;
        }
    }

   
}
