namespace DalneBex.Model
{
    /// <summary>
    /// Steps of the single-address wizards: first the return address (unless skipped), then the
    /// delivery address. The texts are those of the view's Back/Next/Cancel buttons; an empty
    /// text hides the button.
    /// </summary>
    public interface IReturnDeliveryController
    {
        Address CurrentAddress { get; set; }
        Address ReturnAddress { get; set; }
        Address DeliveryAddress { get; set; }
        bool IsReturnAddress { get; }

        string NextText { get; }
        string BackText { get; }
        string CancelText { get; }
        bool ButtonNextEnabled { get; }

        void Back();
        void Next();
        void CancelWizard();
        void ValidateClick();

        void SetReturnDeliveryView(IReturnDeliveryView view);
        void SetAddressView(IAddressView view);
        void SetCurrentAddressFromController(IReturnDeliveryView returnDeliveryView);
    }
}
