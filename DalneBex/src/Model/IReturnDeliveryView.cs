using System.Windows.Forms;

namespace DalneBex.Model
{
    /// <summary>
    /// The wizard window of the single-address jobs (envelopes, labels, insert, validate) as the
    /// ReturnDeliveryController drives it.
    /// </summary>
    public interface IReturnDeliveryView
    {
        IReturnDeliveryController Controller { get; }
        string Text { get; set; }

        void SetController(IReturnDeliveryController controller);
        /// <summary>
        /// The controller's current address was replaced (return address to delivery address and
        /// back).
        /// </summary>
        void AddressChanged();
        void DoReturnDeliveryAddressChanged();
        void Close(DialogResult dialogResult);
        DialogResult ShowDialog();
    }
}
