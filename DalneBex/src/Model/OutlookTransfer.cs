/*
 * Copies contact data between three forms: an Outlook ContactItem, an OutlookContactWrapper and an
 * Address. Contact-to-wrapper copies identity and mailing-address fields as they are.
 * Wrapper-to-address replaces null fields with empty strings. Address-to-contact writes the data
 * back, choosing the street source by AddressType.
 */
namespace DalneBex.Model
{
    using System;
    using Outlook = Microsoft.Office.Interop.Outlook;
    
    #region OUTLOOK ADDRESS
    /// <summary>
    /// Outlook address to wrapper copy
    /// </summary>
    internal class OutlookTransfer
    {
        /// <summary>
        /// Only the mailing address is read; AddressState and EntryId reach the wrapper but are not
        /// passed on by WrapperToAddress.
        /// </summary>
        internal static void OutlookContactToWrapper(Outlook.ContactItem oContactItem, OutlookContactWrapper oWrapper)
        {
            oWrapper.EntryId = oContactItem.EntryID;
            oWrapper.Greeting = oContactItem.Title;
            oWrapper.FirstName = oContactItem.FirstName;
            oWrapper.LastName = oContactItem.LastName;
            oWrapper.Company = oContactItem.CompanyName;

            oWrapper.Street = oContactItem.MailingAddressStreet;
            oWrapper.AddressCity = oContactItem.MailingAddressCity;
            oWrapper.AddressCountry = oContactItem.MailingAddressCountry;
            oWrapper.PostalCode = oContactItem.MailingAddressPostalCode;
            oWrapper.AddressPostOfficeBox = oContactItem.MailingAddressPostOfficeBox;
            oWrapper.AddressState = oContactItem.MailingAddressState;
        }

        /// <summary>
        /// Outlook wrapper to address
        /// </summary>
        /// <param name="oWrapper"></param>
        /// <param name="address"></param>
        internal static void WrapperToAddress(OutlookContactWrapper oWrapper, Address address)
        {
            // After this method the copied Address fields are never null, so later code can call
            // Length and Trim on them.
            address.Greeting                = oWrapper.Greeting != null ? oWrapper.Greeting : String.Empty;
            address.FirstName               = oWrapper.FirstName != null ? oWrapper.FirstName : String.Empty;
            address.LastName                = oWrapper.LastName != null ? oWrapper.LastName : String.Empty;
            address.CompanyName             = oWrapper.Company != null ? oWrapper.Company : String.Empty;

            // Unstructured Address Lines
            address.UnstructuredDeliveryPointLocation = oWrapper.Street != null ? oWrapper.Street : String.Empty;
            address.PostalCode              = oWrapper.PostalCode != null ? oWrapper.PostalCode : String.Empty;
            address.Municipality            = oWrapper.AddressCity != null ? oWrapper.AddressCity : String.Empty;
            address.CountryName             = oWrapper.AddressCountry != null ? oWrapper.AddressCountry : String.Empty;
            address.PoBox                   = oWrapper.AddressPostOfficeBox != null ? oWrapper.AddressPostOfficeBox : String.Empty;
        }

        /// <summary>
        /// Address to outlook contact
        /// </summary>
        /// <param name="address"></param>
        /// <param name="oContactItem"></param>
        internal static void AddressToOutlookContact(Address address,  Outlook.ContactItem oContactItem)
        {
            oContactItem.Title                      = address.Greeting;
            oContactItem.FirstName                  = address.FirstName;
            oContactItem.LastName                   = address.LastName;
            // FullName is set only when there are no name parts but an individual identification
            // exists. FirstName, LastName and UnstructuredIndividualIdentification must be
            // non-null, because Length is read from each.
            if ((address.FirstName.Length == 0) && (address.LastName.Length == 0) && (address.UnstructuredIndividualIdentification.Length > 0))
            {
                oContactItem.FullName               = address.UnstructuredIndividualIdentification;
            }

            oContactItem.CompanyName                = address.CompanyName;

            // UnstructuredOutlookContact uses the delivery-point text and Structured uses Line3.
            // Any other type leaves the contact's street as it was.
            if (address.AddressType == AddressType.UnstructuredOutlookContact)
            {
                oContactItem.MailingAddressStreet   = address.UnstructuredDeliveryPointLocation;
            }

            if (address.AddressType == AddressType.Structured)
            {
                oContactItem.MailingAddressStreet   = address.Line3;
            }

            if (address.AddressType == AddressType.Unstructured)
            {
                throw new NotImplementedException("AddressToOutlookContact");
            }

            // These fields are written whatever the address type.
            oContactItem.MailingAddressPostalCode   = address.PostalCode;
            oContactItem.MailingAddressCity         = address.Municipality;
            oContactItem.MailingAddressCountry      = address.CountryName;
            oContactItem.MailingAddressPostOfficeBox= address.PoBox;
        }
    }
    #endregion
}
