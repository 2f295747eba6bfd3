using System.Collections.Generic;
using DalneBex.Dialog.CustomControls;
using DalneBex.Settings;
using DalneBex.WebService;

namespace DalneBex.Model
{
    /// <summary>
    /// A view showing one Address. Address.SetView attaches it; the address then reports every
    /// change of its fields, validation state and selection through the Do... calls.
    /// </summary>
    public interface IAddressView
    {
        Address Address { get; }
        ButtonStyles ButtonValidateStyle { get; set; }
        string Text { get; set; }

        void SetFirstShownFocus();
        void ShowStreetSuggestions(bool showPopup);
        void TryShowSuggestions(bool showPopup);

        void DoSetAddress(Address address);
        void DoSetAddressMode(ValidatedAddressCaseMode mode);
        void DoValidatedAddressChange(Address validatedAddress);
        void DoValidateInProgressChange(Address address);
        void DoSelectedAddressChanged();
        void DoAddressFieldChanged(Address address, AddressField field);
        void DoAddressValidated(Address address);
        void DoShowWarnings(List<ResultError> errors, bool asErrors);
    }
}
