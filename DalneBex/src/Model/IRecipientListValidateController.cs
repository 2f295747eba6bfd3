using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalneBex.OfficeUtils;
using DalneBex.Settings;

namespace DalneBex.Model
{
    /// <summary>
    /// The recipient-list wizard: relations between the data source's fields and the address
    /// fields, then the records read from the data source, validated in parts and stepped through
    /// one at a time (optionally only those with errors).
    /// </summary>
    public interface IRecipientListValidateController
    {
        int AddressCount { get; }
        int CurrentAddressIndex { get; }
        Address CurrentAddress { get; }
        RecipientListWizardStep CurrentStep { get; }
        bool CurrentRecordHasErrors { get; }

        string NextText { get; }
        string BackText { get; }
        bool ButtonNextEnabled { get; }
        bool RecipientListNavigationVisible { get; }
        bool ShowOnlyWithErrors { get; set; }

        int ValidateCount { get; }
        bool ValidateStatusVisible { get; }
        int ValidatedAddressesWithErrorsCount { get; }

        List<FieldWrapper> DataSourceFields { get; }
        BindingList<FieldRelation> Relations { get; }

        void CancelBackgroundWorker();
        void CancelWizard();
        void ChangeValidatedAddressCaseMode(ValidatedAddressCaseMode caseMode);
        void DoTextCurrentRecordFocusLeave(object sender, EventArgs e);
        void NextStep(DialogResult result);
        void PriorStep();
        void ReplaceCurrentAddress(Address address);
        void SetCurrentAddressFromController(IRecipientListValidateView view);
        void SetRecipientListView(IRecipientListValidateView view);
        void ValidateClick();

        void FirstAddress();
        void PriorAddress();
        void NextAddress();
        void LastAddress();
        void TryFirstWithError();
        void PriorWithError();
        void NextWithError();
        void LastWithError();
        void GoToAddressWithIndex(int index);
    }
}
