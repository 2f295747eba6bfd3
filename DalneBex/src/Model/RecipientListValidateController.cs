using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Word = Microsoft.Office.Interop.Word;
using DalneBex.Dialog;
using DalneBex.OfficeUtils;
using DalneBex.Settings;

namespace DalneBex.Model
{
    /// <summary>
    /// The recipient-list wizard: the data source's fields are matched to the address fields, its
    /// records are read and validated in parts, stepped through in the address form, and saved to
    /// a new database file that becomes the document's data source.
    /// </summary>
    class RecipientListValidateController : IDisposable, IRecipientListValidateController
    {
        static RecipientListValidateController instance;

        /// <summary>
        /// The extra columns of the saved file, filled from each address's formatted lines.
        /// </summary>
        static readonly SydatiaAdditionalFields additionalFields = new SydatiaAdditionalFields {
            Address1Name = "sydatia_Address1",
            Line1FieldName = "sydatia_Line1", Line2FieldName = "sydatia_Line2", Line3FieldName = "sydatia_Line3",
            Line4FieldName = "sydatia_Line4", Line5FieldName = "sydatia_Line5", Line6FieldName = "sydatia_Line6",
            Line7FieldName = "sydatia_Line7"
        };

        /// <summary>
        /// The file the document's list was last saved to; empty when there is none.
        /// </summary>
        public static string ValidationFilePathInDocumentVariable
        {
            get { return Utils.GetVariableFromDocument(Consts.sydatia_ValidationFilePath) ?? string.Empty; }
        }

        public static void Execute(Word._Application wordApp, IRecipientListValidateView view, IAddressView addressView)
        {
            // One wizard at a time through a static instance, disposed after each run, as in
            // ReturnDeliveryController.
            if (instance == null) {
                instance = new RecipientListValidateController();
            }

            instance.DoExecute(wordApp, view, addressView);

            instance.Dispose();
            instance = null;
        }

        Word._Application wordApp;
        Word.MailMergeDataSource dataSource;
        IRecipientListValidateView listView;
        IAddressView addressView;
        RecipientListWizardStep currentStep = RecipientListWizardStep.FieldRelations;
        List<FieldWrapper> dataSourceFields = new List<FieldWrapper>();
        BindingList<FieldRelation> relations = new BindingList<FieldRelation>();
        List<Address> addresses = new List<Address>();
        int currentIndex = -1;
        int validateCount;
        bool showOnlyWithErrors;
        ValidatedAddressCaseMode caseMode = AddinModel.Instance.Settings.ValidatedAddressCaseMode;
        BackgroundWorker backgroundWorker;
        string exportFilePath;

        /// <summary>
        /// Column positions of the records table and the address field each holds, recorded by
        /// the first address read (see Address's DataRow constructor).
        /// </summary>
        public List<ColumnIndex> columnIndexes = new List<ColumnIndex>();

        public bool WasInitColumnIndexes { get; set; }

        void DoExecute(Word._Application wordApp, IRecipientListValidateView view, IAddressView addressView)
        {
            this.wordApp = wordApp;
            this.listView = view;
            this.addressView = addressView;

            Word.MailMerge mailMerge = wordApp.ActiveDocument.MailMerge;
            // A document that keeps the path of its validated list but has lost its data source
            // gets that list back.
            if (mailMerge.DataSource.Name.Length == 0) {
                string validationFilePath = ValidationFilePathInDocumentVariable;
                if (File.Exists(validationFilePath)) {
                    OpenDataSource(mailMerge, validationFilePath);
                }
            }
            dataSource = mailMerge.DataSource;
            if (dataSource.Name.Length == 0) {
                return;
            }

            foreach (Word.MailMergeDataField field in dataSource.DataFields) {
                dataSourceFields.Add(new FieldWrapper(field));
            }
            FillRelations();

            view.Text = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidateRecipientList");
            view.ShowFieldRelations(this);

            if (view.ShowDialog() == DialogResult.OK) {
                Export();
            }
        }

        /// <summary>
        /// One relation per address field of Settings.MatchFields. Its source field is the one
        /// Word maps to it (when mapped fields are used), else the first whose name it knows; a
        /// source field goes to one relation at most.
        /// </summary>
        void FillRelations()
        {
            bool useMappedFields = AddinModel.Instance.Settings.DeveloperSettingUseMappedFields;
            foreach (SydatiaField sydatiaField in AddinModel.Instance.Settings.MatchFields.SydatiaFields) {
                FieldWrapper match = null;
                if (useMappedFields && sydatiaField.MappedDataField != WdMappedDataFields.wdUndefined) {
                    // DataFieldIndex is 0 when Word maps no source field to it.
                    int index = FieldWrapper.GetDataFieldIndex(dataSource.MappedDataFields[(Word.WdMappedDataFields)sydatiaField.MappedDataField]);
                    match = dataSourceFields.Find(f => f.Index == index && !IsRelated(f));
                }
                if (match == null) {
                    match = dataSourceFields.Find(f => sydatiaField.Matches(f.NativeName) && !IsRelated(f));
                }
                relations.Add(new FieldRelation(sydatiaField, match));
            }
        }

        bool IsRelated(FieldWrapper field)
        {
            foreach (FieldRelation relation in relations) {
                if (relation.DataSourceFieldWrapper == field) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the records Word merges (excluded ones are skipped) into a table with one column
        /// per source field, and one address per row from the matched columns.
        /// </summary>
        void LoadRecipientList()
        {
            DataTable table = null;
            FillMDBFileDataTableSourceParams.CreateEmptyTable(dataSourceFields, ref table);

            var matchColumns = new Dictionary<SydatiaMappedDataFields, DataColumn>();
            foreach (FieldRelation relation in relations) {
                if (relation.DataSourceFieldWrapper != null) {
                    matchColumns[relation.SydatiaField.Field] = table.Columns[dataSourceFields.IndexOf(relation.DataSourceFieldWrapper)];
                }
            }

            // A new list, so a validation run still ending works on the old one.
            addresses = new List<Address>();
            currentIndex = -1;
            validateCount = 0;
            columnIndexes.Clear();
            WasInitColumnIndexes = false;

            // ActiveRecord is the 1-based number of the record; it stays put at the last record
            // and is wdNoActiveRecord (-1) when there are none, which ends the loop.
            int lastRecord = 0;
            dataSource.ActiveRecord = Word.WdMailMergeActiveRecord.wdFirstRecord;
            while ((int)dataSource.ActiveRecord > lastRecord) {
                lastRecord = (int)dataSource.ActiveRecord;

                DataRow row = table.NewRow();
                for (int i = 0; i < dataSourceFields.Count; i++) {
                    // The wrapped field gives its value in the active record.
                    row[i] = dataSourceFields[i].Value;
                }
                table.Rows.Add(row);
                addresses.Add(new Address(AddressType.Structured, row, matchColumns, this));
                WasInitColumnIndexes = true;

                if (addresses.Count % Consts.ValidateAddressesPart == 0) {
                    listView.UpdateLoadCount();
                }
                dataSource.ActiveRecord = Word.WdMailMergeActiveRecord.wdNextRecord;
            }
            dataSource.ActiveRecord = Word.WdMailMergeActiveRecord.wdFirstRecord;

            if (addresses.Count > 0) {
                currentIndex = 0;
                addresses[0].SetView(addressView);
            }
            listView.UpdateLoadCount();
        }

        /// <summary>
        /// Validates the list in parts of Consts.ValidateAddressesPart on a background worker; a
        /// part that fails leaves its addresses unvalidated and the run goes on, while a general
        /// service error or CancelBackgroundWorker ends it.
        /// </summary>
        void StartValidation()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += validateAsync;
            backgroundWorker.RunWorkerCompleted += validateAsyncCompleted;
            listView.BeginValidate(addresses.Count);
            backgroundWorker.RunWorkerAsync(addresses);
        }

        void validateAsync(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;
            var list = (List<Address>)e.Argument;
            for (int i = 0; i < list.Count && !worker.CancellationPending; i += Consts.ValidateAddressesPart) {
                int count = Math.Min(Consts.ValidateAddressesPart, list.Count - i);
                WebService.WSGateway11.Check100Addresses(list.GetRange(i, count), worker, e);
                if (worker.CancellationPending) {
                    break;
                }
                validateCount = i + count;
                listView.UpdateValidateCount();
            }
        }

        void validateAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run left behind by a step back ends unseen.
            if (sender != backgroundWorker) {
                return;
            }
            backgroundWorker = null;
            if (e.Error != null) {
                Trace.WriteLine("RecipientListValidateController validation: " + e.Error.Message);
            }
            currentStep = RecipientListWizardStep.ContinueListIterate;
            listView.EndValidate();
            listView.RecipientListAddressChanged();
        }

        /// <summary>
        /// Asks where to save the list; false when the user cancels. The name offered is the data
        /// source's with a suffix, beside it when it is a file.
        /// </summary>
        bool ChooseExportFilePath()
        {
            using (var dialog = new SaveFileDialog()) {
                dialog.Filter = "Microsoft Access (*.mdb)|*.mdb";
                dialog.DefaultExt = "mdb";
                dialog.FileName = Path.GetFileNameWithoutExtension(dataSource.Name) + "_sydatia.mdb";
                if (Path.IsPathRooted(dataSource.Name)) {
                    dialog.InitialDirectory = Path.GetDirectoryName(dataSource.Name);
                }
                if (dialog.ShowDialog() != DialogResult.OK) {
                    return false;
                }
                exportFilePath = dialog.FileName;
            }
            return true;
        }

        /// <summary>
        /// Saves the list to exportFilePath: a table with the source's columns (the matched ones
        /// holding the selected address's values) and the additional address-line columns. The
        /// file then becomes the document's data source, its path is kept in the document, and
        /// Word's recipients dialog is shown once the add-in is idle (message 1026).
        /// </summary>
        void Export()
        {
            applyCaseMode();

            var fields = new List<FieldWrapper>(dataSourceFields);
            foreach (string name in new[] { additionalFields.Address1Name, additionalFields.Line1FieldName, additionalFields.Line2FieldName,
                additionalFields.Line3FieldName, additionalFields.Line4FieldName, additionalFields.Line5FieldName,
                additionalFields.Line6FieldName, additionalFields.Line7FieldName }) {
                // A list saved before already has them.
                if (!fields.Exists(f => f.NativeName == name)) {
                    fields.Add(new FieldWrapper(null, name));
                }
            }

            var data = new FillMDBFileDataTableSourceParams {
                recipientList = addresses,
                fields = fields,
                exportFilePath = exportFilePath,
                ColumnIndexes = columnIndexes,
                additionalFields = additionalFields,
                ShowOnlyWithErrors = showOnlyWithErrors,
                CurrentAddressIndex = ((IRecipientListValidateController)this).CurrentAddressIndex,
                ValidateCount = validateCount
            };

            // A file Word still holds open (the list saved last time, being the data source)
            // cannot be replaced; CreateEmptyMDBFile tells the user so.
            bool locked = Utils.FileInUse(exportFilePath);
            DataTable table = null;
            AccessUtils.CreateEmptyMDBFile(fields, exportFilePath, true, false, ref table);
            if (locked) {
                return;
            }

            string title = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption");
            if (AccessUtils.x64) {
                ProgressForm.DialogExecute(FillViaGarviNor, true, data, title);
            } else {
                ProgressForm.DialogExecute(AccessUtils.FillMDBFileFromDataTable, true, data, title);
            }

            Utils.SaveVariableToDocument(Consts.sydatia_ValidationFilePath, exportFilePath);
            OpenDataSource(wordApp.ActiveDocument.MailMerge, exportFilePath);
            AddinModule.CurrentInstance.SendMessage(1026);
        }

        /// <summary>
        /// The 64-bit fill: GarviNor.exe "fill" inserts the recipients of datatofill.xml (beside
        /// it, in the add-in folder), one part of Consts.FillVia32AddressesPart at a time. Its
        /// addresses carry only entered fields, so each recipient goes as the address selected.
        /// </summary>
        void FillViaGarviNor(ProgressValueArgs e)
        {
            var data = (FillMDBFileDataTableSourceParams)e.DataObj;
            string dataFilePath = Path.Combine(Utils.AssemblyDirectory, FillMDBFileDataTableSourceParams.DataToFillFilePath);
            List<Address> recipients = data.recipientList;
            e.MaxValue = recipients.Count;
            try {
                for (int i = 0; i < recipients.Count && !e.Cancel; i += Consts.FillVia32AddressesPart) {
                    data.recipientList = recipients.GetRange(i, Math.Min(Consts.FillVia32AddressesPart, recipients.Count - i))
                        .ConvertAll(recipient => recipient.SelectedAddress ?? recipient);
                    data.SaveToFile(dataFilePath, true);

                    var startInfo = new ProcessStartInfo(Path.Combine(Utils.AssemblyDirectory, Consts.GarviNorFileName), "\"fill\"") {
                        CreateNoWindow = true,
                        UseShellExecute = true,
                        WindowStyle = ProcessWindowStyle.Hidden
                    };
                    using (Process process = Process.Start(startInfo)) {
                        process.WaitForExit();
                    }
                    e.UpdatePosition(i + data.recipientList.Count);
                }
            } finally {
                data.recipientList = recipients;
                if (File.Exists(dataFilePath)) {
                    File.Delete(dataFilePath);
                }
            }
        }

        /// <summary>
        /// Makes the saved list's table the document's data source.
        /// </summary>
        static void OpenDataSource(Word.MailMerge mailMerge, string filePath)
        {
            object missing = Missing.Value;
            object connection = "TABLE " + AccessUtils.RecipientListTableName;
            object sqlStatement = "SELECT * FROM `" + AccessUtils.RecipientListTableName + "`";
            mailMerge.OpenDataSource(filePath, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref connection, ref sqlStatement, ref missing, ref missing, ref missing);
        }

        /// <summary>
        /// The list's case mode goes to every validated address, so the saved file has one case.
        /// </summary>
        void applyCaseMode()
        {
            foreach (Address address in addresses) {
                if (address.ValidatedAddress != null) {
                    address.ValidatedAddress.ChangeAddressCase(address, caseMode, true);
                }
            }
        }

        /// <summary>
        /// An address counts as having errors once validated with any status but Success.
        /// </summary>
        static bool HasErrors(Address address)
        {
            return address.RequestResult != null && address.ErrorForRecipientList;
        }

        /// <summary>
        /// Moves to the address at index (0-based); out of range or the current one does nothing.
        /// The view is moved to the new address, so only one is ever bound to the form.
        /// </summary>
        void GoTo(int index)
        {
            if (index < 0 || index >= addresses.Count || index == currentIndex) {
                return;
            }
            if (currentIndex >= 0) {
                addresses[currentIndex].SetView(null);
            }
            currentIndex = index;
            addresses[currentIndex].SetView(addressView);
            listView.RecipientListAddressChanged();
        }

        int FindWithErrors(int from, int step)
        {
            for (int i = from; i >= 0 && i < addresses.Count; i += step) {
                if (HasErrors(addresses[i])) {
                    return i;
                }
            }
            return -1;
        }

        #region IDisposable Members

        /// <summary>
        /// Stops a validation still running and drops the references; the Word objects belong to
        /// Execute's caller.
        /// </summary>
        public void Dispose()
        {
            ((IRecipientListValidateController)this).CancelBackgroundWorker();
            wordApp = null;
            dataSource = null;
        }

        #endregion

        #region IRecipientListValidateController Members

        int IRecipientListValidateController.AddressCount
        {
            get { return addresses.Count; }
        }

        /// <summary>
        /// 1-based, as the record box shows it ("12/250"); 0 when there is no address.
        /// </summary>
        int IRecipientListValidateController.CurrentAddressIndex
        {
            get { return currentIndex + 1; }
        }

        Address IRecipientListValidateController.CurrentAddress
        {
            get { return currentIndex >= 0 && currentIndex < addresses.Count ? addresses[currentIndex] : null; }
        }

        RecipientListWizardStep IRecipientListValidateController.CurrentStep
        {
            get { return currentStep; }
        }

        bool IRecipientListValidateController.CurrentRecordHasErrors
        {
            get {
                Address address = ((IRecipientListValidateController)this).CurrentAddress;
                return address != null && HasErrors(address);
            }
        }

        /// <summary>
        /// Next leads from the relations to the list, and from the list it saves (OK).
        /// </summary>
        string IRecipientListValidateController.NextText
        {
            get {
                if (currentStep == RecipientListWizardStep.FieldRelations) {
                    return AddinModel.Instance.GetLocalizedText("RecipientListValidateController.Next");
                }
                return AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
            }
        }

        /// <summary>
        /// Empty, so hidden, on the first step.
        /// </summary>
        string IRecipientListValidateController.BackText
        {
            get {
                if (currentStep == RecipientListWizardStep.FieldRelations) {
                    return string.Empty;
                }
                return AddinModel.Instance.GetLocalizedText("RecipientListValidateController.Back");
            }
        }

        bool IRecipientListValidateController.ButtonNextEnabled
        {
            get { return currentStep != RecipientListWizardStep.FieldRelations || dataSourceFields.Count > 0; }
        }

        bool IRecipientListValidateController.RecipientListNavigationVisible
        {
            get { return currentStep != RecipientListWizardStep.FieldRelations; }
        }

        /// <summary>
        /// Turning the filter on leaves a record without errors for the first one with errors.
        /// </summary>
        bool IRecipientListValidateController.ShowOnlyWithErrors
        {
            get { return showOnlyWithErrors; }
            set {
                bool turnedOn = value && !showOnlyWithErrors;
                showOnlyWithErrors = value;
                if (turnedOn && !((IRecipientListValidateController)this).CurrentRecordHasErrors) {
                    ((IRecipientListValidateController)this).TryFirstWithError();
                }
            }
        }

        int IRecipientListValidateController.ValidateCount
        {
            get { return validateCount; }
        }

        bool IRecipientListValidateController.ValidateStatusVisible
        {
            get { return currentStep != RecipientListWizardStep.FieldRelations; }
        }

        int IRecipientListValidateController.ValidatedAddressesWithErrorsCount
        {
            get { return addresses.FindAll(HasErrors).Count; }
        }

        List<FieldWrapper> IRecipientListValidateController.DataSourceFields
        {
            get { return dataSourceFields; }
        }

        BindingList<FieldRelation> IRecipientListValidateController.Relations
        {
            get { return relations; }
        }

        void IRecipientListValidateController.CancelBackgroundWorker()
        {
            if (backgroundWorker != null && backgroundWorker.IsBusy) {
                backgroundWorker.CancelAsync();
            }
        }

        void IRecipientListValidateController.CancelWizard()
        {
            ((IRecipientListValidateController)this).CancelBackgroundWorker();
            listView.Close(DialogResult.Cancel);
        }

        void IRecipientListValidateController.ChangeValidatedAddressCaseMode(ValidatedAddressCaseMode caseMode)
        {
            this.caseMode = caseMode;
            applyCaseMode();
        }

        /// <summary>
        /// The record box shows "index/total" again once the user leaves it.
        /// </summary>
        void IRecipientListValidateController.DoTextCurrentRecordFocusLeave(object sender, EventArgs e)
        {
            listView.SetCurrentRecordText();
        }

        /// <summary>
        /// From the relations: reads the records, shows the list and starts validating it. From
        /// the list: stops the validation and, once a file is chosen, closes the wizard with
        /// result; Execute then saves the list.
        /// </summary>
        void IRecipientListValidateController.NextStep(DialogResult result)
        {
            if (currentStep == RecipientListWizardStep.FieldRelations) {
                LoadRecipientList();
                currentStep = RecipientListWizardStep.ListIterate;
                listView.ShowRecipientList(this);
                StartValidation();
            } else {
                ((IRecipientListValidateController)this).CancelBackgroundWorker();
                if (ChooseExportFilePath()) {
                    listView.Close(result);
                }
            }
        }

        /// <summary>
        /// Back to the relations: the validation stops and the list is read again on Next.
        /// </summary>
        void IRecipientListValidateController.PriorStep()
        {
            if (currentStep == RecipientListWizardStep.FieldRelations) {
                return;
            }
            ((IRecipientListValidateController)this).CancelBackgroundWorker();
            backgroundWorker = null;
            if (currentIndex >= 0) {
                addresses[currentIndex].SetView(null);
            }
            addresses = new List<Address>();
            currentIndex = -1;
            validateCount = 0;
            currentStep = RecipientListWizardStep.FieldRelations;
            listView.ShowFieldRelations(this);
        }

        void IRecipientListValidateController.ReplaceCurrentAddress(Address address)
        {
            if (currentIndex < 0) {
                return;
            }
            addresses[currentIndex].SetView(null);
            addresses[currentIndex] = address;
            address.SetView(addressView);
        }

        /// <summary>
        /// Shows the current address in the form with the list's case mode and its validation
        /// result, and the record box's "index/total".
        /// </summary>
        void IRecipientListValidateController.SetCurrentAddressFromController(IRecipientListValidateView view)
        {
            Address address = ((IRecipientListValidateController)this).CurrentAddress;
            if (address != null) {
                if (address.View != addressView) {
                    address.SetView(addressView);
                }
                addressView.DoSetAddressMode(caseMode);
                address.ShowValidateResult(false);
            }
            if (view != null) {
                view.SetCurrentRecordText();
            }
        }

        void IRecipientListValidateController.SetRecipientListView(IRecipientListValidateView view)
        {
            listView = view;
        }

        /// <summary>
        /// The same button starts validating the current address and cancels it while it runs.
        /// </summary>
        void IRecipientListValidateController.ValidateClick()
        {
            Address address = ((IRecipientListValidateController)this).CurrentAddress;
            if (address == null) {
                return;
            }
            if (address.ValidateInProgress) {
                address.CancelValidate();
            } else {
                address.TryValidate();
            }
        }

        void IRecipientListValidateController.FirstAddress()
        {
            GoTo(0);
        }

        void IRecipientListValidateController.PriorAddress()
        {
            GoTo(currentIndex - 1);
        }

        void IRecipientListValidateController.NextAddress()
        {
            GoTo(currentIndex + 1);
        }

        void IRecipientListValidateController.LastAddress()
        {
            GoTo(addresses.Count - 1);
        }

        /// <summary>
        /// Stays put when no address has errors.
        /// </summary>
        void IRecipientListValidateController.TryFirstWithError()
        {
            GoTo(FindWithErrors(0, 1));
        }

        void IRecipientListValidateController.PriorWithError()
        {
            GoTo(FindWithErrors(currentIndex - 1, -1));
        }

        void IRecipientListValidateController.NextWithError()
        {
            GoTo(FindWithErrors(currentIndex + 1, 1));
        }

        void IRecipientListValidateController.LastWithError()
        {
            GoTo(FindWithErrors(addresses.Count - 1, -1));
        }

        void IRecipientListValidateController.GoToAddressWithIndex(int index)
        {
            GoTo(index);
        }

        #endregion
    }
}
