/*
 * Persists named lists of Outlook contact wrappers to CachedContacts.xml beside the assembly and
 * reads them back. GetFromFile returns an instance filled from the file when it exists, otherwise
 * an empty one, and Save writes the whole collection back, replacing the file, only when it holds
 * at least one list. Contacts is the single store both directions use, created on first get so
 * reads never see null. The XML has a Contacts root, one contactList element per name and one
 * contact element per wrapper, with each field stored as an attribute.
 */
using System;
using DalneBex.Model;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using  System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace DalneBex{
    [Serializable]
    [XmlType(TypeName = "CachedContacts")]
    [ComVisibleAttribute(false)]
    public class CachedContacts : IDisposable
    {
        /// <summary>
        /// Resolved against Utils.AssemblyDirectory by FilePath, so the cache sits beside the
        /// assembly.
        /// </summary>
        private const string FileName = "CachedContacts.xml";                

        /// <summary>
        /// Static, so every instance shares the path; the empty string marks it as not yet
        /// computed.
        /// </summary>
        static string _filePath = string.Empty;
        
        /// <summary>
        /// A list of pairs rather than a dictionary, so repeated names and their order survive a
        /// save and load as separate contactList elements.
        /// </summary>
        private List<KeyValuePair<string, List<OutlookContactWrapper>>> _contacts;

        /// <summary>
        /// Always returns a new instance; a file that exists but cannot be read or parsed yields an
        /// empty collection.
        /// </summary>
        internal static CachedContacts GetFromFile(){
            if (File.Exists(FilePath))
            {
                CachedContacts result = new CachedContacts();                
                result.LoadFromXMLFile(FilePath);
                return result;
            }
            return new CachedContacts();                
        }

        /// <summary>
        /// An empty collection is never written, so after all lists are removed the previous file
        /// stays on disk and is loaded again by the next GetFromFile.
        /// </summary>
        internal void Save(){
            if (Contacts.Count > 0)
            {
                SaveToXMLFile(FilePath, true);
            }
            else{
                Trace.WriteLine("Skip Saving");
            }
        }
        
        private static string FilePath{

            get{
                if (_filePath.Length == 0){                    
                    _filePath = Path.Combine(Utils.AssemblyDirectory, FileName);                   
                }
                return _filePath;
            }
        }
       
        private void SaveToXMLFile(string filePath, bool overwrite){
            if (File.Exists(filePath))
            {
                if (overwrite)
                {
                    File.Delete(filePath);    
                }                    
            }
            //Create the xmlAttribute variable to add Attributes to our nodes            
            XmlAttribute xmlAttribute = null;

            // The whole document is built in memory and written by the single Save call at the
            // end.
            XmlDocument xmlDocument = new XmlDocument();

            xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null));

            //create the Parent node            
            XmlElement xmlParentNode = xmlDocument.CreateElement("Contacts");

            xmlDocument.AppendChild(xmlParentNode);

            foreach (KeyValuePair<string, List<OutlookContactWrapper>> item in this.Contacts){
                XmlElement xmlContact = xmlDocument.CreateElement("contactList");

                xmlAttribute = xmlDocument.CreateAttribute("name");
                xmlAttribute.Value = item.Key;
                xmlContact.Attributes.Append(xmlAttribute);

                foreach (OutlookContactWrapper contactInfo in item.Value){
                    XmlElement xmlContactInfo = xmlDocument.CreateElement("contact");

                    xmlAttribute = xmlDocument.CreateAttribute("EntryId");
                    xmlAttribute.Value = contactInfo.EntryId;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("IsExchangeUser");
                    // Stored as "True" or "False", which Convert.ToBoolean in LoadFromXMLFile
                    // reads back.
                    xmlAttribute.Value = System.Convert.ToString(contactInfo.IsExchangeUser);
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("FirstName");
                    xmlAttribute.Value = contactInfo.FirstName;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("LastName");
                    xmlAttribute.Value = contactInfo.LastName;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("FullName");
                    xmlAttribute.Value = contactInfo.FullName;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("Company");
                    xmlAttribute.Value = contactInfo.Company;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("HomeAddress");
                    xmlAttribute.Value = contactInfo.HomeAddress;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("HomeAddressCity");
                    // Several attribute names differ from the properties (AddressCity is written
                    // as HomeAddressCity, and so on); LoadFromXMLFile maps them back by the same
                    // names, so both sides must change together.
                    xmlAttribute.Value = contactInfo.AddressCity;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("HomeAddressCountry");
                    xmlAttribute.Value = contactInfo.AddressCountry;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("PostalCode");
                    xmlAttribute.Value = contactInfo.PostalCode;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("HomeAddressPostOfficeBox");
                    xmlAttribute.Value = contactInfo.AddressPostOfficeBox;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("HomeAddressState");
                    xmlAttribute.Value = contactInfo.AddressState;
                    xmlContactInfo.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDocument.CreateAttribute("Street");
                    xmlAttribute.Value = contactInfo.Street;
                    xmlContactInfo.Attributes.Append(xmlAttribute);
                
                    xmlContact.AppendChild(xmlContactInfo);
                }

                xmlParentNode.AppendChild(xmlContact);
            }    
                           
            xmlDocument.Save(filePath);
        }

        /// <summary>
        /// Clears the collection, then tries to load the file up to 100 times with 10 ms pauses
        /// before parsing it into Contacts.
        /// </summary>
        private void LoadFromXMLFile(string filePath){
            Contacts.Clear();
            if (File.Exists(filePath)){
                bool loaded = false;
                int count = 1;
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while loading.
                xmlDocument.XmlResolver = null;
                while (!loaded){
                    try{
                        // count starts at 1 and rises after each failure, so the hundredth failure
                        // makes it 101, shows the message and exits the loop here.
                        if (count > 100){
                            break;
                        }
                        xmlDocument.Load(filePath);
                        loaded = true;
                    }
                    catch (Exception ex){
                        count++;
                        // A file being written is tried again a moment later; the user is told once,
                        // when the last try has failed.
                        if (count > 100){
                            MessageBox.Show((AddinModel.Instance.GetLocalizedText("CachedContacts.Cleared") + Environment.NewLine + ex.Message));
                        }
                        else{
                            Thread.Sleep(10);
                        }
                        // Each failed attempt also resets the collection to a new empty list.
                        this.Contacts = new List<KeyValuePair<string, List<OutlookContactWrapper>>>();
                    }
                }
                try
                {
                    // If every attempt failed the document is empty and DocumentElement is null,
                    // so the foreach throws and the catch below leaves an empty collection.
                    XmlElement documentElement = xmlDocument.DocumentElement;
                    // parentnode = Contacts
                    foreach (XmlNode node in documentElement)
                    {
                        // Each child of the root is read as a contactList; one without a name
                        // attribute throws, and the catch then discards every list parsed so far.
                        string contactListName = node.Attributes["name"].Value;
                        List<OutlookContactWrapper> contactsList = new List<OutlookContactWrapper>();
                        foreach (XmlNode child in node){
                            // Attributes absent from the file leave the wrapper's own defaults.
                            OutlookContactWrapper contact = new OutlookContactWrapper();                            
                            if (child.Attributes["EntryId"] != null){
                                contact.EntryId = child.Attributes["EntryId"].Value;
                            }
                            if (child.Attributes["IsExchangeUser"] != null){
                                // Accepts True or False in any case; other text throws and empties
                                // the whole collection through the catch.
                                contact.IsExchangeUser = Convert.ToBoolean(child.Attributes["IsExchangeUser"].Value);
                            }
                            if (child.Attributes["LastName"] != null)
                            {
                                contact.LastName = child.Attributes["LastName"].Value;
                            }
                            if (child.Attributes["FirstName"] != null){
                                contact.FirstName = child.Attributes["FirstName"].Value;
                            }                            
                            if (child.Attributes["FullName"] != null){
                                contact.FullName = child.Attributes["FullName"].Value;
                            }
                            if (child.Attributes["Company"] != null){
                                contact.Company = child.Attributes["Company"].Value;
                            }                            
                            if (child.Attributes["HomeAddress"] != null){
                                contact.HomeAddress = child.Attributes["HomeAddress"].Value;
                            }
                            if (child.Attributes["HomeAddressCity"] != null){
                                contact.AddressCity = child.Attributes["HomeAddressCity"].Value;
                            }
                            if (child.Attributes["HomeAddressCountry"] != null){
                                contact.AddressCountry = child.Attributes["HomeAddressCountry"].Value;
                            }
                            if (child.Attributes["PostalCode"] != null)
                            {
                                contact.PostalCode = child.Attributes["PostalCode"].Value;
                            }
                            if (child.Attributes["HomeAddressPostOfficeBox"] != null)
                            {
                                contact.AddressPostOfficeBox = child.Attributes["HomeAddressPostOfficeBox"].Value;
                            }
                            if (child.Attributes["HomeAddressState"] != null){
                                contact.AddressState = child.Attributes["HomeAddressState"].Value;
                            }
                            if (child.Attributes["Street"] != null){
                                contact.Street = child.Attributes["Street"].Value;
                            }
                            contactsList.Add(contact);
                        }
                        this.Contacts.Add(new KeyValuePair<string, List<OutlookContactWrapper>>(contactListName, contactsList));
                    }
                }
                catch
                {
                    // Any malformed part drops the entire cache rather than just the bad entry.
                    this.Contacts = new List<KeyValuePair<string, List<OutlookContactWrapper>>>();
                }
            }
        }

        /// <summary>
        /// Setting null is allowed: the next get replaces it with a new empty list, so callers can
        /// add without a null check.
        /// </summary>
        public List<KeyValuePair<string, List<OutlookContactWrapper>>> Contacts{
            get{
                if (_contacts == null){
                    _contacts = new List<KeyValuePair<string, List<OutlookContactWrapper>>>();
                }
                return _contacts;
            }
            set{
                _contacts = value;
            }
        }

        /// <summary>
        /// Holds nothing that needs releasing, so Dispose does nothing.
        /// </summary>
        void IDisposable.Dispose(){            
        }
    }
}
