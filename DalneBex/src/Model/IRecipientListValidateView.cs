using System;
using System.Windows.Forms;

namespace DalneBex.Model
{
    /// <summary>
    /// The recipient-list wizard window as the RecipientListValidateController drives it: the
    /// field relations page, the record list with its navigation and the validation progress.
    /// </summary>
    public interface IRecipientListValidateView
    {
        IRecipientListValidateController Controller { get; }
        bool Visible { get; set; }
        string Text { get; set; }
        IntPtr WindowHandle { get; }

        void RecipientListAddressChanged();
        void SetCurrentRecordText();
        void ShowFieldRelations(IRecipientListValidateController controller);
        void ShowRecipientList(IRecipientListValidateController controller);
        void Close(DialogResult result);
        void UpdateLoadCount();
        void UpdateValidateCount();
        void BeginValidate(int count);
        void EndValidate();
        DialogResult ShowDialog();
        void UpdateControllerControls();
        void SetController(IReturnDeliveryController controller);
    }
}
