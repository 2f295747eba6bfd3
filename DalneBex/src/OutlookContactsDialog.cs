/*
 * Shows a modal picker of Outlook contacts and returns the one the user chooses. On load it fills
 * a virtual-mode grid from a file cache, then a BackgroundWorker reads the default contacts folder
 * and every address list through Outlook COM into contactsDicAsync and ids, releasing each COM
 * object as it goes. When the worker completes on the UI thread, the fresh dictionary replaces
 * contactsDic and the cache, the address-book drop-down is rebuilt, the filtered list mails is
 * rebuilt, and the cache is saved unless the load was stopped. The grid pulls cell text from mails
 * through CellValueNeeded, row events keep _selectedContactEntryID current, and
 * GetOutlookContactWrapper maps that ID back to a contact after OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

using DalneBex.Model;
using Outlook = Microsoft.Office.Interop.Outlook;


namespace DalneBex
{
    /// <summary>
    /// Worker-thread code writes contactsDicAsync and ids, and reaches the grid only through
    /// addContact's Invoke; the UI-thread handlers own contactsDic, mails and the selected entry
    /// ID.
    /// </summary>
    public class OutlookContactsDialog : Form
    {
        /// <summary>
        /// Entry ID of the row last entered or selected; the empty string means nothing has been
        /// picked yet, and the completion handler only tries to reselect a row when this is not
        /// empty.
        /// </summary>
        private string _selectedContactEntryID = "";

        /// <summary>
        /// Reading this does not look anything up; OutlookContactWrapper turns the ID into a
        /// contact.
        /// </summary>
        public string selectedContactEntryID
        {
            get { return _selectedContactEntryID; }
            set { _selectedContactEntryID = value; }
        }

        /// <summary>
        /// Folder or address-list name to its contacts, as currently shown; filled from the cache
        /// in Load and replaced wholesale by contactsDicAsync when the worker completes.
        /// </summary>
        Dictionary<string, List<OutlookContactWrapper>> contactsDic = new Dictionary<string, List<OutlookContactWrapper>>();
        /// <summary>
        /// Filled only by the worker-thread loaders, and read by the UI thread only in the
        /// completion handler, after the worker has finished.
        /// </summary>
        Dictionary<string, List<OutlookContactWrapper>> contactsDicAsync = new Dictionary<string, List<OutlookContactWrapper>>();

        /// <summary>
        /// The filtered, ordered list backing the virtual grid: row i shows mails[i], so it must
        /// not change without RowCount being reset to match.
        /// </summary>
        List<OutlookContactWrapper> mails = new List<OutlookContactWrapper>();
        /// <summary>
        /// Names of the lists in the order they were first seen during loading; they become
        /// drop-down items 1..n after the fixed "All contacts" item at index 0.
        /// </summary>
        ArrayList ids = new ArrayList();
        /// <summary>
        /// Set by every way of closing the dialog; the loading loops check it after each item and
        /// return, and it also blocks saving the cache on completion.
        /// </summary>
        bool terminateTask = false;
        private CachedContacts _cachedContacts;
        /// <summary>
        /// Each dialog loads with its own worker, so a dialog opened while an earlier dialog's
        /// cancelled load is still finishing starts its own run.
        /// </summary>
        private BackgroundWorker _bw = new BackgroundWorker();
        /// <summary>
        /// Static reference to the most recently constructed dialog; addContact marshals rows to
        /// the UI thread through it.
        /// </summary>
        static OutlookContactsDialog instance = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Label laFilter;
        private System.Windows.Forms.Panel panelButtons;
        private Dialog.CustomControls.CustomButton buttonOK;
        private Dialog.CustomControls.CustomButton buttonCancel;
        private System.Windows.Forms.PictureBox progressIndicatorContactsLoading;
        private System.Windows.Forms.Timer timerSearch;
        private Dialog.CustomControls.CustomDropDown comboBoxAddressBooks;
        private Dialog.CustomControls.CustomTextBox textBoxSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEntryID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStreet;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPOBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCountry;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPostalCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAddress;


        /// <summary>
        /// InitializeComponent must run first because setDpi and SetLocalizedText touch the grid
        /// and controls it creates.
        /// </summary>
        public OutlookContactsDialog() { InitializeComponent(); instance = this; this.setDpi(); this.SetLocalizedText(); }

        public OutlookContactsDialog(Outlook._Application app) { }

        /// <summary>
        /// Replaces the designer's fixed captions with texts looked up by key; the drop-down's "All
        /// contacts" item is localized separately when the worker completes.
        /// </summary>
        private void SetLocalizedText()
        {
            this.Text = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Caption");
            this.laFilter.Text = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Filter");
            this.ColumnName.HeaderText = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Name");
            this.ColumnStreet.HeaderText = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Street");
            this.ColumnPOBox.HeaderText = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.PoBox");
            this.ColumnCity.HeaderText = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Municipality");
            this.ColumnCountry.HeaderText = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Country");
            this.ColumnPostalCode.HeaderText = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.PostalCode");
            this.ColumnAddress.HeaderText = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Address");
            this.buttonOK.Text = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Buttton.OK");
            this.buttonCancel.Text = AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.Buttton.Cancel");
        }
        /// <summary>
        /// Scales the designer's row height once through DPIUtils.GetSizeFromDpiInt, so rows added
        /// later use the scaled template height.
        /// </summary>
        private void setDpi()
        {
            this.dataGridView.RowTemplate.Height = DPIUtils.GetSizeFromDpiInt(this.dataGridView.RowTemplate.Height);
        }
        /// <summary>
        /// Assigned in Load from the file; the completion handler clears and refills its Contacts
        /// list with key/value pairs and then saves it.
        /// </summary>
        public CachedContacts CachedContacts
        {
            get
            {
                return _cachedContacts;
            }
            set
            {
                _cachedContacts = value;
            }
        }


        /// <summary>
        /// Linear search over every list in contactsDic, returning the first contact whose EntryId
        /// matches, or null when none does; a contact present in two lists is found in whichever
        /// list the dictionary yields first.
        /// </summary>
        OutlookContactWrapper FindItemByEntryID(string entryID)
        {
            Dictionary<string, List<OutlookContactWrapper>>.ValueCollection valueCollection = contactsDic.Values;
            foreach (var folderWrapper in valueCollection)
            {
                foreach (var wrapper in folderWrapper)
                {
                    if (wrapper.EntryId == entryID)
                        return wrapper;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the dialog, makes sure Outlook is initialized, and shows the dialog modally only
        /// when an Outlook application is available; the result is null for no Outlook, for Cancel
        /// or Escape, or when the chosen ID matches no loaded contact.
        /// </summary>
        public static OutlookContactWrapper GetOutlookContactWrapper()
        {
            Trace.WriteLine("GetOutlookContactWrapper");
            // The using block disposes the dialog on every return path, after the chosen contact
            // has been read from it.
            using (var dialog = new OutlookContactsDialog())
            {
                AddinModule.CurrentInstance.OutlookInstance.InitOutlook();

                if (AddinModule.CurrentInstance.OutlookInstance.OutlookAppIsNotNull)
                {

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Must be read before disposal, since it searches the dialog's
                        // contactsDic.
                        return dialog.OutlookContactWrapper;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        private void InitOutlook()
        {
            AddinModule.CurrentInstance.OutlookInstance.InitOutlook();
        }


        /// <summary>
        /// Recomputed on each read by searching contactsDic for selectedContactEntryID.
        /// </summary>
        public OutlookContactWrapper OutlookContactWrapper { get { return FindItemByEntryID(selectedContactEntryID); } }

        /// <summary>
        /// Runs on a worker thread, so everything ProcessContacts touches there must be either
        /// worker-only state or marshalled through addContact.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            ProcessContacts(e);
        }

        /// <summary>
        /// Called once from Load; shows the progress picture until the completion handler hides it,
        /// and starts the worker only if it is not already running.
        /// </summary>
        private void ProcessContactsBk()
        {
            Trace.WriteLine("@@@ ProcessContactsBk");

            this.progressIndicatorContactsLoading.Visible = true;
            _bw.WorkerSupportsCancellation = true;
            // The DoWork handler is removed again in the completion handler.
            _bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bw_RunWorkerCompleted);
            if (!_bw.IsBusy)
                _bw.RunWorkerAsync();
        }

        /// <summary>
        /// Lets addContact call itself back through Control.Invoke on the UI thread.
        /// </summary>
        delegate void AddContactAction(OutlookContactWrapper contact);

        /// <summary>
        /// Adds a row immediately only when the grid is not in virtual mode, which Load sets only
        /// when the cache was empty; with a cache the user keeps seeing cached rows until
        /// completion.
        /// </summary>
        private void addContact(OutlookContactWrapper contact)
        {
            // Checked on the worker thread before marshalling, so a cancelled load stops adding
            // rows.
            if (this.dataGridView.VirtualMode || _bw.CancellationPending)
                return;
            // Invoke blocks the worker until the UI thread has added the row, then the call
            // returns without running the rest on the worker.
            if (instance.InvokeRequired)
            {
                instance.Invoke(new AddContactAction(addContact),new object[]{ contact });
                return;
            }
            // Read on the UI thread after the Invoke hop, so the current filter text is used for
            // each row as it arrives.
            string searchTerm = this.textBoxSearch.Text.ToLower();

            // With no filter every contact is added; otherwise only contacts whose HashString
            // contains the lowercased term, so matching depends on how HashString is built. The
            // column order matches CellValueNeeded.
            if (searchTerm == "")
            {
                this.dataGridView.Rows.Add(contact.EntryId, contact.FullName, contact.Street, contact.AddressPostOfficeBox, contact.AddressCity, contact.AddressState, contact.AddressCountry, contact.PostalCode, contact.HomeAddress);
            }
            else if (contact.HashString.Contains(searchTerm))
            {
                this.dataGridView.Rows.Add(contact.EntryId, contact.FullName, contact.Street, contact.AddressPostOfficeBox, contact.AddressCity, contact.AddressState, contact.AddressCountry, contact.PostalCode, contact.HomeAddress);
            }

        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, here the UI thread, so the
        /// grid and drop-down can be changed directly.
        /// </summary>
        private void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Trace.WriteLine("_bw_RunWorkerCompleted");
            // A load ended by closing the dialog has nothing left to show.
            if (!this.Visible)
                return;
            // From here on the grid is always virtual and is driven by mails, whether or not it
            // started out with real rows.
            this.dataGridView.VirtualMode = true;
            // Row and selection events are unhooked so that resetting RowCount during RefreshData
            // cannot overwrite _selectedContactEntryID with whatever row becomes current.
            this.dataGridView.RowEnter -= new DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
            // Unhooked so a later RunWorkerAsync would not run bw_DoWork twice.
            _bw.DoWork -= new DoWorkEventHandler(bw_DoWork);
            // When no list was found at all, the cached data and grid are left as they are.
            if (ids.Count > 0)
            {
                // The previous index is kept by position; for example with index 2 picked and
                // three lists found, the new items are "All contacts" plus three names, 2 is below
                // 4, and index 2 is restored even if a different name now sits there.
                int selectedIndex = comboBoxAddressBooks.SelectedIndex;
                comboBoxAddressBooks.Items.Clear();
                comboBoxAddressBooks.Items.Add(AddinModel.Instance.GetLocalizedText("OutlookContactsDialog.AllContacts"));
                
                for (int i = 0; i < ids.Count; i++)
                    comboBoxAddressBooks.Items.Add(ids[i]);
                
                // When the old index is out of range for the new item list, it is not set here.
                if (selectedIndex < comboBoxAddressBooks.Items.Count)
                    comboBoxAddressBooks.SelectedIndex = selectedIndex; 

                //assign the dictionary:    
                this.CachedContacts.Contacts.Clear();
                // contactsDic now refers to the same dictionary the worker filled; the worker has
                // finished, so no further writes reach it.
                this.contactsDic = this.contactsDicAsync;
                // The cache receives every list found in this run, replacing what was loaded from
                // the file.
                foreach (KeyValuePair<string, List<OutlookContactWrapper>> entry in contactsDicAsync)
                {
                    this.CachedContacts.Contacts.Add(entry);
                }

                // Rebuilds mails from the new data using the current drop-down choice and filter
                // text.
                this.RefreshData();

                // re-enable events after data refresh
                this.dataGridView.RowEnter += new DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
                // Rehooked only after RefreshData so the row that becomes current during the
                // rebuild does not count as a user selection.
                this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);

                // Try to select the previously selected row
                if (_selectedContactEntryID != "")
                {
                    // Scans rows by column 0, the hidden EntryID column; in virtual mode each
                    // Value read is answered by CellValueNeeded from mails.
                    int rowIndex = -1;
                    foreach (DataGridViewRow row in this.dataGridView.Rows)
                    {
                        if (row.Cells[0].Value.ToString().Equals(_selectedContactEntryID))
                        {
                            rowIndex = row.Index;
                            break;
                        }
                    }

                    if (rowIndex >= 0)
                    {
                        // Column 1 is used because column 0 is hidden and cannot hold the current
                        // cell; setting it makes the row current and raises RowEnter.
                        this.dataGridView.CurrentCell = this.dataGridView[1, rowIndex];
                    }
                }
            }
            else
            {
                Trace.WriteLine("ids.Count > 0");
            }

            // Only a run that ran to the end without being stopped by closing the dialog is
            // written back to the cache.
            if ((!terminateTask) && (!e.Cancelled))
                CachedContacts.Save();

            this.progressIndicatorContactsLoading.Visible = false;
        }

        /// <summary>
        /// Rebuilds mails from contactsDic using the drop-down choice and the lowercased filter
        /// text, then sets RowCount so the virtual grid requests only rows that exist.
        /// </summary>
        private void RefreshData()
        {
            Trace.WriteLine("RefreshData");

            String filterText = this.textBoxSearch.Text.ToLower();

            // The grid drops all virtual rows before the backing list is emptied, so no row index
            // points past mails while it is being rebuilt.
            this.dataGridView.RowCount = 0;
            this.mails.Clear();

            List<OutlookContactWrapper> filteredContactsList = new List<OutlookContactWrapper>();

            // Index 0 is the fixed "All contacts" item: every list is concatenated in dictionary
            // order, so a contact present in two lists appears twice.
            if (comboBoxAddressBooks.SelectedIndex == 0)
            {
                Dictionary<string, List<OutlookContactWrapper>>.ValueCollection valueCollection = contactsDic.Values;
                foreach (var folderContacts in valueCollection)
                {
                    filteredContactsList.AddRange(folderContacts);
                }
            }
            else if (comboBoxAddressBooks.SelectedItem != null)
            {
                // Any other item is a list name and is looked up in contactsDic by its text.
                filteredContactsList.AddRange(contactsDic[comboBoxAddressBooks.SelectedItem.ToString()]);
            }
            // An empty filter keeps every contact; otherwise a contact stays only if its
            // HashString contains the lowercased text.
            if (filterText == "")
            {
                this.mails.AddRange(filteredContactsList);
            }
            else
            {
                foreach (OutlookContactWrapper wrapper in filteredContactsList)
                {
                    if (wrapper.HashString.Contains(filterText))
                        this.mails.Add(wrapper);
                }
            }

            // Setting RowCount makes the grid ask CellValueNeeded for the visible cells of rows
            // 0..Count-1.
            this.dataGridView.RowCount = mails.Count;
        }

        /// <summary>
        /// Loads the default contacts folder first and then the address lists; nothing is loaded
        /// when the Outlook application is null.
        /// </summary>
        private void ProcessContacts(DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ ProcessContacts");
                if (AddinModule.CurrentInstance.OutlookInstance.OutlookApp != null)
                {
                    Trace.WriteLine("@@@ ProcessContacts OutlookApp");
                    AccessContacts(AddinModule.CurrentInstance.OutlookInstance.OutlookApp, e);
                    AccessContactsGAL(AddinModule.CurrentInstance.OutlookInstance.OutlookApp, e);
                }
        }

        /// <summary>
        /// Walks the MAPI namespace's top-level folders recursively, only when HostMajorVersion is
        /// above 11, releasing the folders collection and the namespace in finally blocks.
        /// </summary>
        private void ProcessContactFolders(Outlook.Application outlookApp, DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ AccessFolderContacts");

            if (outlookApp == null)
                return;

            if (AddinModule.CurrentInstance.HostMajorVersion > 11)
            {
                Trace.WriteLine("@@@ AccessFolderContacts > 11");

                Outlook._NameSpace ns = outlookApp.GetNamespace("MAPI");

                if (ns != null)
                {
                    try
                    {
                        Outlook.Folders folders = ns.Folders;
                        try
                        {

                            Trace.WriteLine("@@@ AccessFolderContacts folders.count =  " + folders.Count.ToString());

                            ProcessContactFolders(folders,e);
                        }
                        finally
                        {
                            if (folders != null)
                            {
                                Marshal.ReleaseComObject(folders);
                                folders = null;
                            }
                        }
                    }
                    finally
                    {
                        Marshal.ReleaseComObject(ns);
                    }
                }
            }
        }

        /// <summary>
        /// For each folder in the 1-based Outlook collection: skips it when its PropertyAccessor
        /// property reads true, loads its items if its default item type is contact, then recurses
        /// into its subfolders.
        /// </summary>
        private void ProcessContactFolders(Outlook.Folders folders,DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ AccessFolderContacts");

            if (folders == null)
                return;

            Trace.WriteLine("@@@ AccessFolderContacts > 11");

             

            Trace.WriteLine("@@@ AccessFolderContacts folders.count =  " + folders.Count.ToString());

            for (int i = 1; i <= folders.Count; i++)
            {
                Outlook.MAPIFolder folder = folders.Item(i);
                try
                {

                    Trace.WriteLine("@@@ AccessFolderContacts folder.Name =  " + folder.Name);

                    Trace.WriteLine("@@@ AccessFolderContacts folder.DefaultItemType =  " + folder.DefaultItemType.ToString());

                     if (AddinModule.CurrentInstance.HostMajorVersion > 11)
                     {
                        // PropertyAccessor and GetProperty are reached by reflection late binding
                        // rather than through the interop types.
                        object propertyAccessor = folder.GetType().InvokeMember("PropertyAccessor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, folder, new object[] { });
                        if (propertyAccessor != null)
                        {
                            Trace.WriteLine("@@@ propertyAccessor");

                            try
                            {
                                // When the property reads true, continue still runs both finally
                                // blocks, releasing the accessor and then the folder.
                                bool hidden = Convert.ToBoolean(propertyAccessor.GetType().InvokeMember("GetProperty", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, propertyAccessor, new object[] { "http://schemas.microsoft.com/mapi/proptag/0x10F4000B" }));
                                if (hidden)
                                {
                                    Trace.WriteLine("@@@ hidden folder.Name =  " + folder.Name);
                                    continue;
                                }

                            }
                            catch (Exception ex)
                            {
                                // A folder whose property cannot be read is treated as not skipped
                                // and processed normally.
                                Trace.WriteLine("@@@ propertyAccessor.Exception =  " + ex.Message);
                            }
                            finally
                            {
                                Marshal.ReleaseComObject(propertyAccessor);
                            }
                        }

                    }
                    // Contacts are keyed by folder.Name alone, so same-named contact folders in
                    // different stores go into one list.
                    if (folder.DefaultItemType == Outlook.OlItemType.olContactItem)
                    {
                        object contactItem = null;
                        Outlook.Items items = folder.Items;
                        if (items != null)
                        {
                            try
                            {
                                Trace.WriteLine(string.Format("@@@ _folder[{0}].items.Count=", folder.Name, items.Count));
                                // Outlook collections are 1-based, so j runs from 1 to Count
                                // inclusive.
                                for (int j = 1; j < items.Count + 1; j++)
                                { 
                                    try
                                    {
                                        contactItem = items.Item(j);
                                        // Items that are not ContactItem are released without
                                        // being added.
                                        if (contactItem is Outlook.ContactItem)
                                        {
                                            OutlookContactWrapper contact = new OutlookContactWrapper(contactItem as Outlook.ContactItem);

                                            string folderName = folder.Name;
                                            if (!contactsDicAsync.ContainsKey(folderName))
                                            {
                                                this.ids.Add(folderName);
                                                contactsDicAsync.Add(folderName, new List<OutlookContactWrapper>());
                                            }
                                            contactsDicAsync[folderName].Add(contact);
                                            addContact(contact);
                                        }
                                    }
                                    finally
                                    {
                                        if (contactItem != null)
                                        {
                                            Marshal.ReleaseComObject(contactItem);
                                        }
                                    }
                                    // Checked after each item, so stopping takes effect within one
                                    // item; the return leaves only this folder's call.
                                    if (terminateTask || e.Cancel)
                                        return;
                                }
                            }
                            finally
                            {
                                Marshal.ReleaseComObject(items);
                            }
                        }
                    }
                    
                    // Subfolders are visited whether or not the folder itself holds contacts.
                    Outlook.Folders subfolders = folder.Folders;
                    if (subfolders != null)
                    {
                        try
                        {
                            ProcessContactFolders(subfolders, e);
                        }
                        finally
                        {
                            Marshal.ReleaseComObject(subfolders);
                        }
                    }

                }
                finally
                {
                    if (folder != null)
                    {
                        Marshal.ReleaseComObject(folder);
                        folder = null;
                    }
                }
            }
        }
        /// <summary>
        /// Loads only the default contacts folder of the MAPI namespace.
        /// </summary>
        private void AccessContacts(Outlook.Application outlookApp,DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ AccessContacts");
            if (outlookApp == null) return;
            AccessContactsMAPI(outlookApp, e);
        }

        /// <summary>
        /// Visits each store through late-bound Stores, Count, Item, DisplayName and
        /// GetDefaultFolder, loading each store's default contacts folder under the key "FolderName
        /// (StoreName)", so same-named folders in two stores stay separate.
        /// </summary>
        private void AccessContactsStores(Outlook.Application outlookApp,DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ AccessContacts");
            if (outlookApp == null) return;

            Outlook._NameSpace session = outlookApp.Session;
            if (session != null)
            {
                try
                {
                    object stores = session.GetType().InvokeMember("Stores", System.Reflection.BindingFlags.GetProperty, null, session, null);
                    if (stores != null)
                    {
                        try
                        {
                            int count = (int)stores.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, stores, null);
                            Trace.WriteLine("@@@ stores.count = " + count.ToString());
                            for (int i = 1; i <= count; i++)
                            {
                                Trace.WriteLine(string.Format("@@@ stores[{0}]", i));
                                object store = stores.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, stores, new object[] { i });
                                if (store != null)
                                {
                                    try
                                    {
                                        string storeName = (string)store.GetType().InvokeMember("DisplayName", System.Reflection.BindingFlags.GetProperty, null, store, null);
                                        Trace.WriteLine(string.Format("@@@ stores[{0}].Name = {1}", i, storeName));
                                        Outlook.MAPIFolder mapiRootFolder = null;
                                        try
                                        {
                                            // A store that has no default contacts folder throws
                                            // here and is skipped; continue still releases the
                                            // store in the finally below.
                                            mapiRootFolder = (Outlook.MAPIFolder)store.GetType().InvokeMember("GetDefaultFolder", System.Reflection.BindingFlags.GetProperty, null, store, new object[] { Outlook.OlDefaultFolders.olFolderContacts });
                                        }
                                        catch (Exception ex)
                                        {
                                            Trace.WriteLine(string.Format("@@@ Exception: {0}", ex.Message));
                                            continue;
                                        }
                                        if (mapiRootFolder != null)
                                        {
                                            try
                                            {
                                                object contactItem = null;

                                                Outlook.Items items = mapiRootFolder.Items;
                                                if (items != null)
                                                {
                                                    try
                                                    {
                                                        Trace.WriteLine(string.Format("@@@ folder[{0}].items.Count=", mapiRootFolder.Name, items.Count));
                                                        for(int j = 1; j < items.Count + 1; j++)
                                                        {

                                                            try
                                                            {
                                                                contactItem = items.Item(j);
                                                                if (contactItem is Outlook.ContactItem)
                                                                {
                                                                    OutlookContactWrapper contact = new OutlookContactWrapper(contactItem as Outlook.ContactItem);
                                                                    string folderName = mapiRootFolder.Name + " (" + storeName + ")";
                                                                    if (!contactsDicAsync.ContainsKey(folderName))
                                                                    {
                                                                        this.ids.Add(folderName);
                                                                        contactsDicAsync.Add(folderName, new List<OutlookContactWrapper>());
                                                                    }
                                                                    contactsDicAsync[folderName].Add(contact);
                                                                    addContact(contact);
                                                                }

                                                            }

                                                            finally
                                                            {
                                                                Marshal.ReleaseComObject(contactItem);
                                                            }
                                                            // Checked after each item; a stop request returns
                                                            // out of every store loop at once.
                                                            if (terminateTask || e.Cancel)
                                                                return;
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        Marshal.ReleaseComObject(items);
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                Marshal.ReleaseComObject(mapiRootFolder);
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        Marshal.ReleaseComObject(store);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            Marshal.ReleaseComObject(stores);
                        }
                    }
                }
                finally
                {
                    Marshal.ReleaseComObject(session);
                }
            }
        }
        /// <summary>
        /// Reads the session's default contacts folder into contactsDicAsync under the folder's
        /// name; unlike the other loaders it adds no grid rows while loading, so these contacts
        /// show only after RefreshData at completion.
        /// </summary>
        private void AccessContactsMAPI(Outlook.Application outlookApp,DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ AccessContacts");
            if (outlookApp == null) return;

            Outlook._NameSpace session = outlookApp.GetNamespace("MAPI");
            try
            {
                Outlook.Folders stores = session.Folders;
                try
                {

                    // Throws if the session has no default contacts folder; the outer finally
                    // blocks still release the folders collection and the session, and the
                    // exception ends this worker run.
                    Outlook.MAPIFolder mapiRootFolder = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                    try
                    {
                        Outlook.ContactItem contactItem = null;
                        Outlook.Items items = mapiRootFolder.Items;
                        if (items != null)
                        {

                            try
                            {
                                for (int j = 1; j < items.Count + 1; j++)
                                {

                                    // Items that are not ContactItem yield null and are skipped
                                    // before the stop check.
                                    contactItem = items.Item(j) as Outlook.ContactItem;
                                    if (contactItem == null)
                                        continue;
                                    try
                                    {
                                        OutlookContactWrapper contact = new OutlookContactWrapper(contactItem);
                                        if (!contactsDicAsync.ContainsKey(mapiRootFolder.Name))
                                        {
                                            this.ids.Add(mapiRootFolder.Name);
                                            contactsDicAsync.Add(mapiRootFolder.Name, new List<OutlookContactWrapper>());
                                        }
                                        contactsDicAsync[mapiRootFolder.Name].Add(contact);
                                    }
                                    finally
                                    {
                                        // Each item's COM wrapper is released as soon as its
                                        // wrapper object has been built.
                                        Marshal.ReleaseComObject(contactItem);
                                    }
                                    if (terminateTask || e.Cancel)
                                        return;
                                }
                            }
                            finally
                            {
                                Marshal.ReleaseComObject(items);
                            }
                        }
                    }
                    finally
                    {
                        Marshal.ReleaseComObject(mapiRootFolder);
                    }
                }
                finally
                {
                    Marshal.ReleaseComObject(stores);
                }
            }
            finally
            {
                Marshal.ReleaseComObject(session);
            }
        }

        /// <summary>
        /// Walks every address list of the session, handing each to ProcessAddresList, and checks
        /// for a stop request after each list.
        /// </summary>
        private void AccessContactsGAL(Outlook.Application outlookApp,DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ AccessContactsGAL");
            if (outlookApp == null) return;

            Outlook._NameSpace session = outlookApp.Session;
            if (session != null)
            {
                try
                {
                    Outlook.AddressLists addrLists = session.AddressLists;
                    if (addrLists != null)
                    {
                        try
                        {
                            for (int i = 1; i <= addrLists.Count; i++)
                            {
                                Outlook.AddressList addrList = addrLists.Item(i);
                                Trace.WriteLine("@@@ AccessContactsGAL AddressList " + addrList.Name);
                                try
                                {
                                    this.ProcessAddresList(addrList,e);
                                }
                                finally
                                {
                                    Marshal.ReleaseComObject(addrList);
                                }
                                if (terminateTask || e.Cancel)
                                    return;
                            }
                        }
                        finally
                        {
                            Marshal.ReleaseComObject(addrLists);
                        }
                    }
                }
                finally
                {
                    Marshal.ReleaseComObject(session);
                }
            }
        }

        /// <summary>
        /// Linear scan comparing EntryId; used to keep a single entry per ID within one address
        /// list.
        /// </summary>
        private bool ContactExist(List<OutlookContactWrapper> list,string entryId)
        {
            int cnt = list.Count;
            for(int i = 0;i < cnt;i++)
            {
                if (list[i].EntryId == entryId)
                    return true;
            }
        return false;
        }

        /// <summary>
        /// Builds a contact from each entry whose AddressEntryUserType reads 0, under the address
        /// list's name, adds it only if its ID is not already in that list, and releases every COM
        /// object in finally blocks.
        /// </summary>
        private void ProcessAddresList(Outlook.AddressList addresList,DoWorkEventArgs e)
        {
            Trace.WriteLine("@@@ ProcessAddresList ");
            Outlook.AddressEntries addressEntries = null;
            try
            {


                addressEntries = addresList.AddressEntries;
                Trace.WriteLine("@@@ ProcessAddresList : " + addressEntries.Count.ToString());
                for (int i = 1; i <= addressEntries.Count; i++)
                {
                    Outlook.AddressEntry addressEntry = null;
                    try
                    {

                        addressEntry = addressEntries.Item(i);

                        // The entry type is read by reflection late binding; other types are only
                        // traced and skipped.
                        int entryType = (int)addressEntry.GetType().InvokeMember("AddressEntryUserType", System.Reflection.BindingFlags.GetProperty, null, addressEntry, null);
                        if (entryType == 0)
                        {
                            Trace.WriteLine("@@@ entryType : " + entryType);
                            // GetExchangeUser is also late bound, and its result is handed to the
                            // wrapper constructor together with the entry ID.
                            object exchUser = addressEntry.GetType().InvokeMember("GetExchangeUser", System.Reflection.BindingFlags.InvokeMethod, null, addressEntry, null);
                            try
                            {
                                OutlookContactWrapper contact = new OutlookContactWrapper(addressEntry.ID, exchUser);
                                if (!contactsDicAsync.ContainsKey(addresList.Name))
                                {
                                    this.ids.Add(addresList.Name);
                                    contactsDicAsync.Add(addresList.Name, new List<OutlookContactWrapper>());
                                }
                                List<OutlookContactWrapper> list = contactsDicAsync[addresList.Name];
                                // Duplicate IDs within the same list are dropped both from the
                                // list and from the live grid rows.
                                if (!this.ContactExist(list, addressEntry.ID))
                                {
                                    list.Add(contact);
                                    addContact(contact);
                                }
                            }

                            finally
                            {
                                Marshal.ReleaseComObject(exchUser);
                            }
                        }
                        else {
                            Trace.WriteLine("@@@ skip entryType : " + entryType);
                        }
                    }
                    finally
                    {
                        if (addressEntry != null)
                        {
                            Marshal.ReleaseComObject(addressEntry);
                        }
                    }
                    // Checked after every entry, so a long address list stops within one entry of
                    // a stop request.
                    if (terminateTask || e.Cancel)
                        return;
                }
            }
            finally
            {
                Marshal.ReleaseComObject(addressEntries);
            }
        }

        /// <summary>
        /// Shows cached data first and then starts the background refresh; the cache decides the
        /// grid mode for the rest of the load.
        /// </summary>
        private void OutlookContactsDialog_Load(object sender, EventArgs e)
        {
            Trace.WriteLine("@@@ OutlookContactsDialog_Load");
            
            // The cache file is read on the UI thread before the worker starts.
            this.CachedContacts = DalneBex.CachedContacts.GetFromFile();

            //assign the dictionary:
            this.comboBoxAddressBooks.Items.Add("All contacts");
            // With cached entries the grid stays virtual over mails built from them; with none it
            // leaves virtual mode so addContact can add rows as the worker finds them.
            if (this.CachedContacts.Contacts.Count > 0)
            {
                Trace.WriteLine("@@@ CachedContacts.Contacts.Count: "+this.CachedContacts.Contacts.Count);
                this.contactsDic.Clear();
                for (int i = 0; i < this.CachedContacts.Contacts.Count; i++)
                {
                    this.comboBoxAddressBooks.Items.Add(CachedContacts.Contacts[i].Key);
                    this.contactsDic.Add(CachedContacts.Contacts[i].Key, CachedContacts.Contacts[i].Value);

                    this.mails.AddRange(CachedContacts.Contacts[i].Value);
                }
                this.dataGridView.RowCount = mails.Count;
            }
            else {
                this.dataGridView.VirtualMode = false;
            }

            // Index 0 selects "All contacts", matching mails, which holds every cached contact.
            comboBoxAddressBooks.SelectedIndex = 0;
            this.ProcessContactsBk();
        }

        /// <summary>
        /// Stops the loaders at their next check, asks the worker to cancel, and closes with Cancel
        /// so GetOutlookContactWrapper returns null.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            terminateTask = true;
            _bw.CancelAsync();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closes with OK; the chosen contact is whatever _selectedContactEntryID holds, which the
        /// row events keep current.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            terminateTask = true;
            _bw.CancelAsync();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        
        /// <summary>
        /// In virtual mode Cells[0].Value is answered by CellValueNeeded, so this reads the hidden
        /// EntryID column for the entered row.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView.Rows[e.RowIndex].Cells[0].Value != null)
                _selectedContactEntryID = dataGridView.Rows[e.RowIndex].Cells[0].Value.ToString();
        }

        /// <summary>
        /// Acts only when exactly one row is selected; with MultiSelect off that is the normal
        /// selected state.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count == 1)
            {
                int rowIndex = dataGridView.SelectedRows[0].Index;
                if ((rowIndex >= 0) && (dataGridView.Rows[rowIndex].Cells[0].Value != null))
                    _selectedContactEntryID = dataGridView.Rows[rowIndex].Cells[0].Value.ToString();
            }

        }

        /// <summary>
        /// Double-clicking the header row gives RowIndex -1 and is ignored; any other row becomes
        /// the selection and the dialog closes with OK.
        /// </summary>
        void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (dataGridView.Rows[e.RowIndex].Cells[0].Value != null)
                _selectedContactEntryID = dataGridView.Rows[e.RowIndex].Cells[0].Value.ToString();

            terminateTask = true;
            _bw.CancelAsync();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Raised only when the user commits a new choice, not when code sets SelectedIndex.
        /// </summary>
        private void comboBoxAddressBooks_SelectionChangeCommitted(object sender, EventArgs e)
        {
            RefreshData();
        }

        #region key listening
        //Closing dialog on "ESCAPE"
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape behaves like Cancel; returning true stops the key from reaching other
            // controls.
            if (keyData == Keys.Escape)
            {
                terminateTask = true;
                _bw.CancelAsync();
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        /// <summary>
        /// Restarting the timer on every keystroke delays RefreshData until typing pauses for one
        /// interval; the interval is not set, so the WinForms default of 100 ms applies.
        /// </summary>
        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            this.timerSearch.Stop();
            this.timerSearch.Start();
        }

        /// <summary>
        /// Paints each data cell itself: background, then a highlight behind the first
        /// case-insensitive match of the filter text, then the content on top.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                e.Handled = true;
                e.PaintBackground(e.CellBounds, true);
                string filterText = this.textBoxSearch.Text;
                if (!String.IsNullOrEmpty(filterText))
                {
                    string text = e.FormattedValue.ToString();
                    // Only the first occurrence is highlighted, and the match is searched in the
                    // lowercased display text.
                    int idx = text.ToLower().IndexOf(filterText.ToLower());

                    if (idx >= 0)
                    {
                        Rectangle highLightRect = new Rectangle();
                        // The highlight is inset 2 pixels from the top and is 5 pixels shorter
                        // than the cell.
                        highLightRect.Y = e.CellBounds.Y + 2;
                        highLightRect.Height = e.CellBounds.Height - 5;

                        // Substring uses the filter's length, so the highlighted text is as long
                        // as the typed filter.
                        string prevStr = text.Substring(0, idx);
                        string highLightStr = text.Substring(idx, filterText.Length);

                        Size prevSize = TextRenderer.MeasureText(e.Graphics,
                            prevStr, this.dataGridView.RowTemplate.DefaultCellStyle.Font, e.CellBounds.Size, TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                        Size highLightSize = TextRenderer.MeasureText(e.Graphics,
                            highLightStr, this.dataGridView.RowTemplate.DefaultCellStyle.Font, e.CellBounds.Size, TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);

                        // Left edge is cell X plus prefix width plus scaled left padding plus 3;
                        // for example cell X 100, prefix 40 and padding scaled to 6 give X 149. A
                        // prefix of 5 pixels or less, such as a match at the start, is not counted
                        // and the width is reduced by 1.
                        if (prevSize.Width > 5)
                        {
                            highLightRect.X = e.CellBounds.X + prevSize.Width + DPIUtils.GetSizeFromDpiInt(this.dataGridView.RowTemplate.DefaultCellStyle.Padding.Left) + 3;
                            highLightRect.Width = highLightSize.Width;
                        }
                        else
                        {
                            highLightRect.X = e.CellBounds.X + DPIUtils.GetSizeFromDpiInt(this.dataGridView.RowTemplate.DefaultCellStyle.Padding.Left) + 3;
                            highLightRect.Width = highLightSize.Width - 1;
                        }

                        SolidBrush highLightBrush = null;

                        if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                        {
                            highLightBrush = new SolidBrush(Dialog.Styles.DifferenceBackColorEntered);
                        }
                        else
                            highLightBrush = new SolidBrush(Dialog.Styles.DifferenceBackColorEntered);

                        e.Graphics.FillRectangle(highLightBrush, highLightRect);
                        highLightBrush.Dispose();
                    }
                }

                // Content is painted after the highlight so the text stays readable over it.
                e.PaintContent(e.CellBounds);
            }
        }

        private void dataGridView1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Supplies virtual cell text from mails in the same column order as the rows addContact
        /// adds; rows beyond mails.Count leave the value unset.
        /// </summary>
        private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < mails.Count)
            {
                if (e.ColumnIndex == 0)
                    e.Value = mails[e.RowIndex].EntryId;
                else if (e.ColumnIndex == 1)
                    e.Value = mails[e.RowIndex].FullName;
                else if (e.ColumnIndex == 2)
                    e.Value = mails[e.RowIndex].Street;
                else if (e.ColumnIndex == 3)
                    e.Value = mails[e.RowIndex].AddressPostOfficeBox;
                else if (e.ColumnIndex == 4)
                    e.Value = mails[e.RowIndex].AddressCity;
                else if (e.ColumnIndex == 5)
                    e.Value = mails[e.RowIndex].AddressState;
                else if (e.ColumnIndex == 6)
                    e.Value = mails[e.RowIndex].AddressCountry;
                else if (e.ColumnIndex == 7)
                    e.Value = mails[e.RowIndex].PostalCode;
                else if (e.ColumnIndex == 8)
                    e.Value = mails[e.RowIndex].HomeAddress;
                else
                    e.Value = string.Empty;
            }
        }

        /// <summary>
        /// One-shot: stopping the timer makes each pause in typing cause exactly one RefreshData.
        /// </summary>
        private void timerSearch_Tick(object sender, EventArgs e)
        {
            this.timerSearch.Stop();
            this.RefreshData();
        }

        /// <summary>
        /// Space or Enter in the grid accepts the current selection; setting DialogResult on a form
        /// shown with ShowDialog closes it without calling Close.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space || e.KeyData == Keys.Return)
            {
                e.Handled = true;
                terminateTask = true;
                _bw.CancelAsync();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Covers closing by the title bar too: the loaders stop at their next check, and the
        /// completion handler then sees the form is not visible and returns.
        /// </summary>
        private void OutlookContactsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bw != null)
            {
                terminateTask = true;
                _bw.CancelAsync();
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the search timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the search panel, the grid and the button panel; the grid starts in virtual mode
        /// with nine columns in the order CellValueNeeded uses, EntryID and Address hidden, single
        /// full-row selection and read-only cells. The grid is added before the two docked panels,
        /// so the panels take their top and bottom space first and the grid fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookContactsDialog));
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxSearch = new Dialog.CustomControls.CustomTextBox();
            this.comboBoxAddressBooks = new Dialog.CustomControls.CustomDropDown();
            this.progressIndicatorContactsLoading = new System.Windows.Forms.PictureBox();
            this.laFilter = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ColumnEntryID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStreet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPOBox = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPostalCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOK = new Dialog.CustomControls.CustomButton();
            this.buttonCancel = new Dialog.CustomControls.CustomButton();
            this.timerSearch = new System.Windows.Forms.Timer(this.components);
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressIndicatorContactsLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxSearch);
            this.panel2.Controls.Add(this.comboBoxAddressBooks);
            this.panel2.Controls.Add(this.progressIndicatorContactsLoading);
            this.panel2.Controls.Add(this.laFilter);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(808, 45);
            this.panel2.TabIndex = 0;
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.BackColor = System.Drawing.Color.White;
            this.textBoxSearch.Location = new System.Drawing.Point(50, 9);
            this.textBoxSearch.Multiline = false;
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxSearch.PasswordChar = '\0';
            this.textBoxSearch.PlaceholderColor = System.Drawing.Color.FromArgb(186, 186, 186);
            this.textBoxSearch.PlaceholderText = "";
            this.textBoxSearch.Size = new System.Drawing.Size(226, 23);
            this.textBoxSearch.Style = Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxSearch.TabIndex = 7;
            this.textBoxSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxSearch.TooltipText = null;
            this.textBoxSearch.OnTextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // comboBoxAddressBooks
            // 
            this.comboBoxAddressBooks.Items = ((List<object>)(resources.GetObject("comboBoxAddressBooks.Items")));
            this.comboBoxAddressBooks.Location = new System.Drawing.Point(282, 9);
            this.comboBoxAddressBooks.Name = "comboBoxAddressBooks";
            this.comboBoxAddressBooks.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.comboBoxAddressBooks.SelectedIndex = 0;
            this.comboBoxAddressBooks.Size = new System.Drawing.Size(329, 23);
            this.comboBoxAddressBooks.TabIndex = 7;
            this.comboBoxAddressBooks.SelectionChangeCommitted += new System.EventHandler(this.comboBoxAddressBooks_SelectionChangeCommitted);
            // 
            // progressIndicatorContactsLoading
            // 
            this.progressIndicatorContactsLoading.Image = Properties.Resources.progress;
            this.progressIndicatorContactsLoading.Location = new System.Drawing.Point(618, 8);
            this.progressIndicatorContactsLoading.Name = "progressIndicatorContactsLoading";
            this.progressIndicatorContactsLoading.Size = new System.Drawing.Size(24, 24);
            this.progressIndicatorContactsLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.progressIndicatorContactsLoading.TabIndex = 32;
            this.progressIndicatorContactsLoading.TabStop = false;
            this.progressIndicatorContactsLoading.Visible = false;
            // 
            // laFilter
            // 
            this.laFilter.AutoSize = true;
            this.laFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.laFilter.ForeColor = System.Drawing.Color.FromArgb(68, 68, 8);
            this.laFilter.Location = new System.Drawing.Point(10, 13);
            this.laFilter.Name = "laFilter";
            this.laFilter.Size = new System.Drawing.Size(36, 15);
            this.laFilter.TabIndex = 3;
            this.laFilter.Text = "Filter:";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            columnHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            columnHeadersStyle.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            columnHeadersStyle.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            columnHeadersStyle.SelectionBackColor = System.Drawing.Color.FromArgb(237, 237, 237);
            columnHeadersStyle.SelectionForeColor = System.Drawing.Color.Black;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnEntryID,
            this.ColumnName,
            this.ColumnStreet,
            this.ColumnPOBox,
            this.ColumnCity,
            this.ColumnState,
            this.ColumnCountry,
            this.ColumnPostalCode,
            this.ColumnAddress});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridView.Location = new System.Drawing.Point(0, 45);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            rowHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.dataGridView.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.dataGridView.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(237, 237, 237);
            this.dataGridView.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(808, 364);
            this.dataGridView.StandardTab = true;
            this.dataGridView.TabIndex = 3;
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView1_CellValueNeeded);
            this.dataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView1_Paint);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // ColumnEntryID
            // 
            this.ColumnEntryID.HeaderText = "EntryID";
            this.ColumnEntryID.Name = "ColumnEntryID";
            this.ColumnEntryID.ReadOnly = true;
            this.ColumnEntryID.Visible = false;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.MinimumWidth = 250;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 250;
            // 
            // ColumnStreet
            // 
            this.ColumnStreet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnStreet.HeaderText = "Street";
            this.ColumnStreet.MinimumWidth = 100;
            this.ColumnStreet.Name = "ColumnStreet";
            this.ColumnStreet.ReadOnly = true;
            // 
            // ColumnPOBox
            // 
            this.ColumnPOBox.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnPOBox.HeaderText = "PostOffice Box";
            this.ColumnPOBox.MinimumWidth = 100;
            this.ColumnPOBox.Name = "ColumnPOBox";
            this.ColumnPOBox.ReadOnly = true;
            this.ColumnPOBox.Width = 104;
            // 
            // ColumnCity
            // 
            this.ColumnCity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCity.HeaderText = "City";
            this.ColumnCity.MinimumWidth = 100;
            this.ColumnCity.Name = "ColumnCity";
            this.ColumnCity.ReadOnly = true;
            // 
            // ColumnState
            // 
            this.ColumnState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnState.HeaderText = "State";
            this.ColumnState.MinimumWidth = 100;
            this.ColumnState.Name = "ColumnState";
            this.ColumnState.ReadOnly = true;
            // 
            // ColumnCountry
            // 
            this.ColumnCountry.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCountry.HeaderText = "Country";
            this.ColumnCountry.MinimumWidth = 100;
            this.ColumnCountry.Name = "ColumnCountry";
            this.ColumnCountry.ReadOnly = true;
            // 
            // ColumnPostalCode
            // 
            this.ColumnPostalCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnPostalCode.HeaderText = "Postal Code";
            this.ColumnPostalCode.MinimumWidth = 100;
            this.ColumnPostalCode.Name = "ColumnPostalCode";
            this.ColumnPostalCode.ReadOnly = true;
            // 
            // ColumnAddress
            // 
            this.ColumnAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAddress.HeaderText = "Address";
            this.ColumnAddress.MinimumWidth = 100;
            this.ColumnAddress.Name = "ColumnAddress";
            this.ColumnAddress.ReadOnly = true;
            this.ColumnAddress.Visible = false;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(237, 237, 237);
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 409);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(808, 60);
            this.panelButtons.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Bordered = false;
            this.buttonOK.HighlitedImage = null;
            this.buttonOK.Image = null;
            this.buttonOK.Location = new System.Drawing.Point(631, 19);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.ResizeForDPI = true;
            this.buttonOK.Selected = false;
            this.buttonOK.Size = new System.Drawing.Size(78, 24);
            this.buttonOK.Style = Dialog.CustomControls.ButtonStyles.Red;
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Bordered = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.HighlitedImage = null;
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(715, 19);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ResizeForDPI = true;
            this.buttonCancel.Selected = false;
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.Style = Dialog.CustomControls.ButtonStyles.Default;
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // timerSearch
            // 
            this.timerSearch.Tick += new System.EventHandler(this.timerSearch_Tick);
            // 
            // OutlookContactsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ClientSize = new System.Drawing.Size(808, 469);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OutlookContactsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Contact";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutlookContactsDialog_FormClosing);
            this.Load += new System.EventHandler(this.OutlookContactsDialog_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressIndicatorContactsLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
