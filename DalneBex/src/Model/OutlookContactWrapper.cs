/*
 * Wraps an Outlook contact or Exchange address-book user as a flat set of strings that
 * XmlSerializer stores under the element name outlookContact. Three constructors fill it: one from
 * a ContactItem, and two by late-bound property reads on an Exchange user object. Every string
 * setter maps null to empty, so later code can call string methods without checks. HashString
 * condenses the address fields into one lowercase key. UpdateByAddress reopens the contact in
 * Outlook by EntryId to write an Address back, and drops the wrapper from the saved selection when
 * Outlook cannot find it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Diagnostics;
using DalneBex.Dialog;
using Outlook = Microsoft.Office.Interop.Outlook;


namespace DalneBex.Model
{
    [Serializable]
    [XmlType(TypeName = "outlookContact")]
    [ComVisible(false)]
    public class OutlookContactWrapper
    {
        bool _isExchangeUser;
        private string entryId = string.Empty;
        private string greeting = string.Empty;
        private string firstName = string.Empty;
        private string lastName = string.Empty;
        private string fullName = string.Empty;
        private string homeAddress = string.Empty;
        private string _addressCity = string.Empty;
        private string _addressCountry = string.Empty;
        private string company = string.Empty;
        private string postalCode = string.Empty;
        private string _addressPostOfficeBox = string.Empty;
        private string _addressState = string.Empty;
        private string street = string.Empty;
        private string hashString = string.Empty;

        private readonly Address _address = new Address();

        /// <summary>
        /// Needed by XmlSerializer; leaves every string empty and IsExchangeUser false.
        /// </summary>
        public OutlookContactWrapper() { }

        /// <summary>
        /// Copies the mailing-address fields of the contact; each value passes through a property
        /// setter, so missing Outlook values become empty strings.
        /// </summary>
        internal OutlookContactWrapper(Outlook.ContactItem outlookContact)
        {
            if (outlookContact == null) throw new ArgumentNullException("outlookContact");

            EntryId = outlookContact.EntryID;
            Greeting = outlookContact.Title;
            FirstName = outlookContact.FirstName;
            LastName = outlookContact.LastName;
            FullName = outlookContact.FullName;
            Company = outlookContact.CompanyName;
            HomeAddress = outlookContact.MailingAddress;
            Street = outlookContact.MailingAddressStreet;
            AddressCity = outlookContact.MailingAddressCity;
            AddressCountry = outlookContact.MailingAddressCountry;
            PostalCode = outlookContact.MailingAddressPostalCode;
            AddressPostOfficeBox = outlookContact.MailingAddressPostOfficeBox;
            AddressState = outlookContact.MailingAddressState;
        }

        /// <summary>
        /// Returns the input unchanged unless it is null or empty, so only null is actually
        /// replaced.
        /// </summary>
        private string NullToEmpty(string s)
        {
            return string.IsNullOrEmpty(s) ? string.Empty : s;
        }



        /// <summary>
        /// Reads each property by name through InvokeMember; Convert.ToString turns a null result
        /// into an empty string. EntryId, Greeting, FullName and the other unread fields stay
        /// empty, and AddressCountry is set empty explicitly.
        /// </summary>
        internal OutlookContactWrapper(Outlook._ExchangeUser exchangeUser)
        {
            _isExchangeUser = true;

            if (exchangeUser == null) throw new ArgumentNullException("exchangeUser");

            FirstName = Convert.ToString(exchangeUser.GetType().InvokeMember("FirstName", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, new object[0]));
            LastName = Convert.ToString(exchangeUser.GetType().InvokeMember("LastName", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, new object[0]));
            Company = Convert.ToString(exchangeUser.GetType().InvokeMember("CompanyName", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, new object[0]));
            Street = Convert.ToString(exchangeUser.GetType().InvokeMember("StreetAddress", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, new object[0]));
            PostalCode = Convert.ToString(exchangeUser.GetType().InvokeMember("PostalCode", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, new object[0]));
            AddressCity = Convert.ToString(exchangeUser.GetType().InvokeMember("City", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, new object[0]));
            AddressCountry = string.Empty;
        }

        /// <summary>
        /// Unlike the overload above, this one stores the given entry ID, fills FullName from the
        /// Name property and AddressState from StateOrProvince, and casts each result to string: a
        /// non-string value throws InvalidCastException, while null is accepted and emptied by the
        /// setter.
        /// </summary>
        internal OutlookContactWrapper(string entryID, object exchangeUser)
        {
            _isExchangeUser = true;

            if (exchangeUser == null) throw new ArgumentNullException("exchangeUser");
            EntryId = entryID;
            FirstName = (string) exchangeUser.GetType().InvokeMember("FirstName", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, null);
            FullName = (string)exchangeUser.GetType().InvokeMember("Name", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, null);
            LastName = (string)exchangeUser.GetType().InvokeMember("LastName", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, null);
            AddressCity = (string)exchangeUser.GetType().InvokeMember("City", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, null);
            PostalCode = (string)exchangeUser.GetType().InvokeMember("PostalCode", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, null);
            AddressState = (string)exchangeUser.GetType().InvokeMember("StateOrProvince", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, null);
            Street = (string)exchangeUser.GetType().InvokeMember("StreetAddress", System.Reflection.BindingFlags.GetProperty, null, exchangeUser, null);
        }

        public bool IsExchangeUser
        {
            get { return _isExchangeUser; }
            set { _isExchangeUser = value; }
        }
        public string EntryId { get { return entryId; } set { entryId = NullToEmpty(value); } }
        public string Greeting { get { return greeting; } set { greeting = NullToEmpty(value); } }
        public string FirstName { get { return firstName; } set { firstName = NullToEmpty(value); } }
        public string LastName { get { return lastName; } set { lastName = NullToEmpty(value); } }
        public string FullName { get { return fullName; } set { fullName = NullToEmpty(value); } }
        public string HomeAddress { get { return homeAddress; } set { homeAddress = NullToEmpty(value); } }
        public string AddressCity { get { return _addressCity; } set { _addressCity = NullToEmpty(value); } }
        public string AddressCountry { get { return _addressCountry; } set { _addressCountry = NullToEmpty(value); } }
        public string Company { get { return company; } set { company = NullToEmpty(value); } }
        public string PostalCode { get { return postalCode; } set { postalCode = NullToEmpty(value); } }
        public string AddressPostOfficeBox { get { return _addressPostOfficeBox; } set { _addressPostOfficeBox = NullToEmpty(value); } }
        public string AddressState { get { return _addressState; } set { _addressState = NullToEmpty(value); } }
        public string Street { get { return street; } set { street = NullToEmpty(value); } }
        /// <summary>
        /// Computed on every read: the eight fields are lowercased with the current culture and
        /// concatenated without separators, so FullName "Ann Lee" with Company "ACME" and the rest
        /// empty gives "ann leeacme".
        /// </summary>
        public string HashString { get { return FullName.ToLower() + Company.ToLower() + Street.ToLower() + AddressCity.ToLower() + AddressCountry.ToLower() + PostalCode.ToLower() + AddressPostOfficeBox.ToLower() + AddressState.ToLower() ; } }
        public Address Address { get { return _address; } }

        /// <summary>
        /// Order matters: Outlook is initialized before the namespace is requested, the item is
        /// looked up by the stored EntryId, then written and saved, and both COM objects are
        /// released in the finally block.
        /// </summary>
        public void UpdateByAddress(Address address)
        {
            Trace.WriteLine("@@@ UpdateByAddress");
            try
            {
                AddinModule.CurrentInstance.OutlookInstance.InitOutlook();
                Outlook.NameSpace outlookNameSpace = AddinModule.CurrentInstance.OutlookInstance.GetOutlookNameSpace();
                object obj = null;
                try
                {
                    // Missing.Value stands for the omitted optional store ID argument.
                    try { obj = outlookNameSpace.GetItemFromID(EntryId, System.Reflection.Missing.Value); }
                    catch
                    {
                        Trace.WriteLine("@@@ Error GetItemFromID");
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookNameSpace);
                        // Cleared after release so the finally block, which still runs on this
                        // return, does not release the namespace a second time.
                        outlookNameSpace = null;
                        // A contact that Outlook can no longer resolve is removed from the saved
                        // selection, and the settings are written at once so it is not retried.
                        AddinModel.Instance.Settings.SelectedOutlookContacts.Remove(this);
                        AddinModel.Instance.SettingsSave(string.Empty);
                        // there is a bug in Outlook, we cannot get the contact (obj is null)
                        return;
                    }
                    // An item that is not a ContactItem is left untouched but is still released
                    // below.
                    Outlook.ContactItem outlookItem = obj as Outlook.ContactItem;
                    if (outlookItem != null)
                    {
                        OutlookTransfer.AddressToOutlookContact(address, outlookItem);
                        outlookItem.Save();
                    }
                }
                finally
                {
                    if (obj != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                    if (outlookNameSpace != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookNameSpace);
                }
            }
            catch (Exception oops)
            {
                // Catches exceptions from Outlook initialization, the namespace call, the transfer
                // and Save; the method then returns without rethrowing.
                ExceptionForm.ShowExceptionError(oops);
            }
        }

        /// <summary>
        /// A second public accessor for the same field; XmlSerializer writes both as separate
        /// elements, and when reading, either one sets the shared flag.
        /// </summary>
        public bool isExchangeUser
        {
            get { return _isExchangeUser; }
            set { _isExchangeUser = value; }
        }

        /// <summary>
        /// Shows first and last name separated by a space; an empty FirstName yields a leading
        /// space.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", FirstName, LastName);
        }
    }
}
