/*
 * Builds model Address objects from an address that was checked, together with the web service's
 * validation result. The second overload also passes the mailee and addressee data to the Address
 * constructor.
 */
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using sydatia = DalneBex.sydatiaWebservicesv11;
using System.Web.Services.Protocols;
using DalneBex.Dialog;
using DalneBex.Settings;
using DalneBex.Model;
using DalneBex.sydatiaWebservicesv11;
using DalneBex.OfficeUtils;

namespace DalneBex.WebService
{
    internal class WebServiceModelUtils
    {
        public static Address Translate(Address checkedAddress, ValidatedAddressType validatedAddressType)
        {
            return new Address(checkedAddress, validatedAddressType);
        }
        public static Address Translate(Address checkedAddress, ValidatedAddressType validatedAddressType, MaileeAndAddresseeType maileeAndAddresseeType)
        {
            return new Address(checkedAddress, validatedAddressType, maileeAndAddresseeType);
        }
    }
}
