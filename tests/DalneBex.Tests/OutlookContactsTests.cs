/*
 * Tests the Outlook side of the address wizard with in-memory Outlook contact items and no running
 * Outlook. One test runs the three address jobs through Word and records the wizard's contact
 * button and save box. The others move addresses between Address and OutlookContact through
 * OutlookContactWrapper and OutlookTransfer, and round-trip a picked contact through the saved
 * settings XML. Contact builds the same contact each time, and Fields lists the Address properties
 * in the order the contact's fields are compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalneBex.Dialog;
using DalneBex.Model;
using DalneBex.Settings;
using DalneBex.Tests.Helpers;
using static DalneBex.Tests.Helpers.Desktop;
using Microsoft.Office.Interop.Outlook.InMemory;
using Microsoft.Office.Interop.Word.InMemory;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// Outlook contacts in the address wizard: without Outlook (as here) the wizards run with no
    /// contact button and a save box that saves nothing; an address is read from and written to
    /// a contact item, and the picked contacts are kept in the settings for the recent-contacts menu.
    /// </summary>
    public class OutlookContactsTests
    {
        [Fact]
        public void WithoutOutlookTheWizardsShowNoContactButtonAndFinishWithTheSaveBoxChecked()
        {
            // The same setup as the address-job tests: a running service, no first-run options and
            // no return-address page.
            AddressServiceHost.Start();
            AddinModel.Instance.Settings.OptionsAlreadyShown = true;
            AddinModel.Instance.Settings.SkipReturnAddress = true;
            WordApplication word = new WordApplication();
            word.ActiveDocument.LoadText("Letter");
            List<string> controls = new List<string>();
            // RunWordHost returns how many dialogs were answered. Any dialog other than the wizard
            // is closed with OK.
            int answered = RunWordHost(word, form =>
            {
                if (!(form is AddressForm))
                {
                    return "buttonOK";
                }
                Find(form, "textBoxStreetName").Text = "Rue de la Loi";
                Find(form, "textBoxHN").Text = "16";
                Find(form, "textBoxPostalCode").Text = "1000";
                Find(form, "textBoxMunicipality").Text = "Bruxelles";
                ((Button)Find(form, "buttonValidate")).PerformClick();
                Desktop.WaitFor(() => !((AddressForm)form).Address.ValidateInProgress && Find(form, "richTextValidatedAddress").Text.Length > 0);
                CheckBox save = (CheckBox)Find(form, "checkBoxSave");
                // Records one entry per wizard: whether the contact button is visible, and whether
                // the save box is both visible and enabled.
                controls.Add("contact button " + Find(form, "buttonSelectContact").Visible + ", save box " + (save.Visible && save.Enabled));
                // Checking the save box with no Outlook must not stop the wizard from finishing.
                save.Checked = true;
                return "buttonNext";
            }, "rbEnvelopes", "rbLabels", "rbInsert");

            Assert.Equal(3, answered);
            Assert.Equal(Enumerable.Repeat("contact button False, save box True", 3), controls);
            // Only Envelopes and Labels open Word dialogs. Insert instead leaves the destination
            // shape checked below.
            Assert.Equal(new[] { "wdDialogToolsCreateEnvelope", "wdDialogToolsCreateLabels" }, word.ShownDialogs.Select(d => d.Kind.ToString()));
            Assert.Contains(word.ActiveDocument.Shapes.List, s => s.Name == "sydatia-destination-address-[1]");
        }

        [Fact]
        public void AContactItemFillsTheAddressAndTheEditedAddressIsWrittenBackToIt()
        {
            OutlookContact contact = Contact();
            Address address = new Address(AddressType.Structured);
            // Assigning a contact switches the address to UnstructuredOutlookContact and copies
            // the contact's fields in. PoBox stays empty because the contact has none.
            address.OutlookContact = new OutlookContactWrapper(contact);
            Assert.Equal(AddressType.UnstructuredOutlookContact, address.AddressType);
            Assert.Equal(new[] { "Mr", "Jean", "Dupont", "Sydatia", "Avenue Brugmann 587", "1180", "Uccle", "Belgique", "" }, Fields(address));
            // Because the address came from an existing contact, the save box offers to update it.
            Assert.Equal(AddinModel.Instance.GetLocalizedText("Wizard.UpdateAddressText"), address.SaveOutlookContactText);

            // Only the postal code and municipality change, so the write-back must leave every
            // other contact field as it was.
            address.PostalCode = "1050";
            address.Municipality = "Ixelles";
            OutlookTransfer.AddressToOutlookContact(address, contact);
            Assert.Equal(new[] { "Mr", "Jean", "Dupont", "Sydatia", "Avenue Brugmann 587", "1050", "Ixelles", "Belgique", "" },
                new[] { contact.Title, contact.FirstName, contact.LastName, contact.CompanyName, contact.MailingAddressStreet,
                        contact.MailingAddressPostalCode, contact.MailingAddressCity, contact.MailingAddressCountry, contact.MailingAddressPostOfficeBox });
        }

        [Fact]
        public void AValidatedAddressGivesANewContactItsStreetLine()
        {
            OutlookContact created = new OutlookContact();
            Address validated = new Address(AddressType.Structured, "", "Jean", "Dupont", "", "Rue de la Loi", "16", "", "", "1000", "Bruxelles", "", "BE");
            // The structured street and house number are joined into the single
            // MailingAddressStreet field.
            OutlookTransfer.AddressToOutlookContact(validated, created);
            Assert.Equal(new[] { "Jean", "Dupont", "Rue de la Loi 16", "1000", "Bruxelles" },
                new[] { created.FirstName, created.LastName, created.MailingAddressStreet, created.MailingAddressPostalCode, created.MailingAddressCity });
        }

        [Fact]
        public void APickedContactIsKeptInSettingsXmlAndFillsTheAddressFromTheRecentContactsMenu()
        {
            IAddinSettings settings = AddinModel.Instance.Settings;
            // Saved without Word, which the match fields are otherwise built from.
            settings.MatchFields = new MatchFields(16);
            OutlookContactWrapper picked = new OutlookContactWrapper(Contact());
            // The contact is put first because index 0 is what is read back below.
            settings.SelectedOutlookContacts.Insert(0, picked);
            try
            {
                // Saving writes the settings XML, and Load builds a new wrapper from it, so the
                // comparison is not made against the same object.
                AddinModel.Instance.SettingsSave();
                OutlookContactWrapper read = XmlSettings.Load().SelectedOutlookContacts[0];
                Address address = new Address(AddressType.Structured) { OutlookContact = read };
                Assert.Equal(new[] { picked.EntryId, "Jean Dupont" }, new[] { read.EntryId, read.FullName });
                Assert.Equal(new[] { "Mr", "Jean", "Dupont", "Sydatia", "Avenue Brugmann 587", "1180", "Uccle", "Belgique", "" }, Fields(address));
                // A contact read back from the settings can still be updated.
                Assert.True(address.CanUpdateOutlookContact);
            }
            finally
            {
                // The contact is removed and the settings saved again, so the file does not keep
                // the test contact.
                settings.SelectedOutlookContacts.Remove(picked);
                AddinModel.Instance.SettingsSave();
            }
        }

        private static OutlookContact Contact()
        {
            return new OutlookContact
            {
                Title = "Mr", FirstName = "Jean", LastName = "Dupont", FullName = "Jean Dupont", CompanyName = "Sydatia",
                MailingAddressStreet = "Avenue Brugmann 587", MailingAddressPostalCode = "1180", MailingAddressCity = "Uccle", MailingAddressCountry = "Belgique"
            };
        }

        private static string[] Fields(Address address)
        {
            return new[] { address.Greeting, address.FirstName, address.LastName, address.CompanyName, address.UnstructuredDeliveryPointLocation,
                           address.PostalCode, address.Municipality, address.CountryName, address.PoBox };
        }
    }
}
