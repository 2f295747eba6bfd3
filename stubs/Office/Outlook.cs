// Stand-in for Outlook's interop assembly (Microsoft.Office.Interop.Outlook): the interfaces and enums
// the add-in calls. The add-in reaches Outlook only by COM activation, which Mono cannot do, so there is
// no in-memory Outlook; only a contact item that an address can be read from and written to.
namespace Microsoft.Office.Interop.Outlook
{
    public interface _Application
    {
        NameSpace GetNamespace(string Type);
        NameSpace Session { get; }
        string Version { get; }
        object CreateItem(OlItemType ItemType);
    }

    public interface Application : _Application { }

    public interface _NameSpace
    {
        AddressLists AddressLists { get; }
        Folders Folders { get; }
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
        void Logon(object Profile, object Password, object ShowDialog, object NewSession);
        object GetItemFromID(string EntryIDItem, object EntryIDStore);
    }

    public interface NameSpace : _NameSpace { }

    /// <summary>A directory user; its members are read late-bound (OutlookContactWrapper).</summary>
    public interface _ExchangeUser { }

    public interface AddressLists
    {
        int Count { get; }
        AddressList Item(object Index);
    }

    public interface AddressList
    {
        AddressEntries AddressEntries { get; }
        string Name { get; }
    }

    public interface AddressEntries
    {
        int Count { get; }
        AddressEntry Item(object Index);
    }

    public interface AddressEntry
    {
        string ID { get; }
    }

    public interface Folders
    {
        int Count { get; }
        MAPIFolder Item(object Index);
    }

    public interface MAPIFolder
    {
        OlItemType DefaultItemType { get; }
        void Display();
        Folders Folders { get; }
        Items Items { get; }
        string Name { get; }
    }

    public interface Items
    {
        int Count { get; }
        object Item(object Index);
        object Add(object Type);
    }

    public interface ContactItem
    {
        string EntryID { get; }
        string Title { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string FullName { get; set; }
        string CompanyName { get; set; }
        string MailingAddress { get; }
        string MailingAddressStreet { get; set; }
        string MailingAddressCity { get; set; }
        string MailingAddressCountry { get; set; }
        string MailingAddressPostalCode { get; set; }
        string MailingAddressPostOfficeBox { get; set; }
        string MailingAddressState { get; }
        void Save();
        void Display(object Modal);
    }

    public enum OlDefaultFolders { olFolderInbox = 6, olFolderContacts = 10 }

    public enum OlItemType { olContactItem = 2 }
}

namespace Microsoft.Office.Interop.Outlook.InMemory
{
    using System.Linq;

    /// <summary>A contact item held in memory: its fields, and whether it was saved or displayed.</summary>
    public class OutlookContact : ContactItem
    {
        public string EntryID { get; set; } = System.Guid.NewGuid().ToString("N").ToUpperInvariant();
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public string CompanyName { get; set; }
        public string MailingAddressStreet { get; set; }
        public string MailingAddressCity { get; set; }
        public string MailingAddressCountry { get; set; }
        public string MailingAddressPostalCode { get; set; }
        public string MailingAddressPostOfficeBox { get; set; }
        public string MailingAddressState { get; set; }
        /// <summary>The mailing address as one text, its parts on separate lines.</summary>
        public string MailingAddress => string.Join("\r\n", new[] { MailingAddressStreet, MailingAddressPostOfficeBox,
            (MailingAddressPostalCode + " " + MailingAddressCity).Trim(), MailingAddressState, MailingAddressCountry }
            .Where(s => !string.IsNullOrEmpty(s)));
        /// <summary>The item lives in memory only: there is no store to save it to, no window to show it in.</summary>
        public void Save() { }
        public void Display(object Modal) { }
    }
}
