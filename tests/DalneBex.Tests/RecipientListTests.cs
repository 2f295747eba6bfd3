/*
 * Tests the add-in's recipient-list wizard from start to end: RunWordHost presses the ribbon
 * button and calls the answer callback for each dialog the add-in opens, and presses the button
 * whose name the callback returns. Word builds a Word application whose mail merge reads a
 * temporary tab-separated file. Validate presses Next and waits until the controller reaches the
 * list-iteration step, so a test must call it before it reads any validation counts. The last test
 * saves the fill parameters to a file and reads them back through GarviNor's private loader,
 * reached by reflection.
 */
extern alias GarviNorExe;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalneBex.Dialog;
using DalneBex.Model;
using DalneBex.OfficeUtils;
using DalneBex.Settings;
using DalneBex.Tests.Helpers;
using static DalneBex.Tests.Helpers.Desktop;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Word.InMemory;
using Xunit;
using MappedField = Microsoft.Office.Interop.Word.WdMappedDataFields;
using GarviNorParams = GarviNorExe::DalneBex.OfficeUtils.FillMDBFileDataTableSourceParams;

namespace DalneBex.Tests
{
    /// <summary>
    /// Validate Recipient List, started from its button as WordHost loads the add-in into the Word
    /// stand-in whose mail merge has a list of records: the wizard matches the list's fields,
    /// validates the records against the stand-in address service, lets the user step through and
    /// correct them and saves the list for GarviNor to write into the Access file.
    /// </summary>
    public class RecipientListTests
    {
        /// <summary>
        /// Seven tab-separated columns, and every record row gives the same seven cells; an empty
        /// cell between two tabs is a missing value.
        /// </summary>
        private const string Header = "Title\tFirst Name\tLast Name\tAddress Line 1\tHouse Number\tZIP Code\tCity";

        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test;
        /// AddinModel.Instance is shared, so resetting MatchFields keeps matches made in one test
        /// out of the next.
        /// </summary>
        public RecipientListTests()
        {
            AddressServiceHost.Start();
            AddinModel.Instance.Settings.OptionsAlreadyShown = true;
            AddinModel.Instance.Settings.MatchFields = new MatchFields(16);
        }

        [Fact]
        public void ValidatesTheListLetsTheUserCorrectTheRecordMissingAFieldAndMakesTheSavedFileTheDataSource()
        {
            // Only the third record is incomplete, with an empty house number, so the wizard is
            // expected to count exactly one record with errors.
            WordApplication word = Word(Header, "Mr\tJan\tPeeters\tRue de la Loi\t16\t1000\tBruxelles", "Mrs\tAn\tClaes\tKerkstraat\t5\t1700\tDilbeek",
                "Mr\tPiet\tJanssens\tBondgenotenlaan\t\t3000\tLeuven", "Ms\tEls\tMaes\tLeuvensestraat\t10\t1800\tVilvoorde");
            string saveAs = Path.Combine(Path.GetTempPath(), "dalnebex-recipients.mdb");
            // A file left by an earlier run would otherwise pass the existence and data-source
            // checks; File.Delete does not throw when the file is absent.
            File.Delete(saveAs);
            string firstWithError = null, offered = null;
            // The -1 values stay in place if the callback never reaches the wizard, and then the
            // assert at the end fails.
            int errors = -1, errorsAfterCorrection = -1;
            // Run returns how many dialogs were answered; three are expected here: the wizard, the
            // progress dialog and the save dialog.
            int answered = Run(word, form =>
            {
                if (form is AddressForm)
                {
                    IRecipientListValidateController controller = Validate(form);
                    errors = controller.ValidatedAddressesWithErrorsCount;
                    ((CheckBox)Find(form, "chShowOnlyWithErrors")).Checked = true;
                    firstWithError = Find(form, "richTextCurrentRecord").Text;
                    // Entering a house number fixes the one field that is missing, and the
                    // validation then runs again for that record.
                    Find(form, "textBoxHN").Text = "12";
                    ((Button)Find(form, "buttonValidate")).PerformClick();
                    // Validation runs in the background, so the error count is read only once that
                    // record's validation has finished and the record has no errors left; read
                    // earlier, it would still be 1.
                    Desktop.WaitFor(() => !controller.CurrentAddress.ValidateInProgress && !controller.CurrentRecordHasErrors);
                    errorsAfterCorrection = controller.ValidatedAddressesWithErrorsCount;
                    return "buttonNext";
                }
                if (form is ProgressForm)
                {
                    // No window manager here to activate the dialog, which then runs the fill; its
                    // Cancel is out of reach once it has.
                    typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                    Find(form, "buttonCancel").Enabled = false;
                    return "buttonCancel";
                }
                // The save dialog: the user types the path over the name offered.
                ComboBox fileName = All(form).OfType<ComboBox>().Last(c => c.Text.EndsWith(".mdb"));
                offered = fileName.Text;
                fileName.Text = saveAs;
                ((Button)form.AcceptButton).Name = "save";
                return "save";
            });

            Assert.Equal(3, answered);
            // The offered file name is the name of the list's data file, dalnebex-records,
            // followed by "_sydatia.mdb".
            Assert.Equal(new object[] { 1, "3/4", 0, "dalnebex-records_sydatia.mdb" }, new object[] { errors, firstWithError, errorsAfterCorrection, offered });
            Assert.Equal(saveAs, word.ActiveDocument.Variables.List.Single(v => v.Name == "sydatia_validation_file_path").Value);
            Assert.Equal(saveAs, word.ActiveDocument.MailMergeSource.Name);
            // After the fill, the mail merge reads the whole RecipientList table from the saved
            // file.
            Assert.Equal("SELECT * FROM `RecipientList`", word.ActiveDocument.MailMergeSource.Query);
            Assert.Equal(WdWordDialog.wdDialogMailMergeRecipients, word.ShownDialogs.Single().Kind);
            // Neither the GarviNor argument file nor the data file written beside the assembly for
            // the fill is left behind.
            Assert.False(File.Exists(Path.Combine(Utils.AssemblyDirectory, GarviNorArgs.FileName)) || File.Exists(Path.Combine(Utils.AssemblyDirectory, FillMDBFileDataTableSourceParams.DataToFillFilePath)));
        }

        [Fact]
        public void WordShowsValidateRecipientListEnabledOnlyForADocumentWithADataSource()
        {
            WordApplication withList = Word(Header, "Mr\tJan\tPeeters\tRue de la Loi\t16\t1000\tBruxelles");
            string[] ribbons = new string[2];
            Exception thrown;
            int opened = RunAnswering(() =>
            {
                MonoForms.PostToThisThread();
                // Run returns the ribbon as text, one line per control, and a control that is
                // turned off ends in "(disabled)".
                ribbons[0] = WordHost.Program.Run(withList, "WindowSelectionChange");
                ribbons[1] = WordHost.Program.Run(new WordApplication(), "rbValidateRecipientList");
            }, form => "buttonCancel", out thrown);

            Assert.Null(thrown);
            // Pressing the button on the document without a data source opens no dialog at all,
            // and nothing is thrown.
            Assert.Equal(0, opened);
            Assert.Equal(new[] { false, true }, ribbons.Select(r => r.Split('\n').Single(l => l.Contains("| Mail merge: Validate recipient list [")).TrimEnd().EndsWith("(disabled)")));
        }

        [Fact]
        public void FieldsMatchWordsMappedFieldFirstThenTheUsualNamesAndEachSourceFieldOnlyOnce()
        {
            // Six source columns, and none of them has a name from Header, so any match must come
            // from Word's mappings or from the usual names.
            WordApplication word = Word("Naam\tStraat\tAdres\tNummer\tPostcode\tGemeente", "Peeters\tWetstraat\tRue de la Loi\t16\t1000\tBruxelles");
            WordMailMergeDataSource source = word.ActiveDocument.MailMergeSource;
            // DataFieldIndex counts from one, so 3 is Adres; mapping it to both Address1 and
            // Address2 checks that one source field is used for only one wizard field.
            source.MappedDataFields[MappedField.wdAddress1].DataFieldIndex = 3;
            source.MappedDataFields[MappedField.wdAddress2].DataFieldIndex = 3;
            Dictionary<SydatiaMappedDataFields, string> matched = null;
            Run(word, form =>
            {
                // Every wizard field has a relation; its value is null when no source field was
                // matched, and the assert drops those.
                matched = ((IRecipientListValidateView)form).Controller.Relations.ToDictionary(r => r.SydatiaField.Field, r => r.DataSourceFieldWrapper == null ? null : r.DataSourceFieldWrapper.NativeName);
                return "buttonCancel";
            });

            // Straat is left: Word maps Adres to the street, and Adres goes to no second field.
            Assert.Equal(new Dictionary<SydatiaMappedDataFields, string>
            {
                { SydatiaMappedDataFields.bLastName, "Naam" }, { SydatiaMappedDataFields.bStreetName, "Adres" }, { SydatiaMappedDataFields.bHouseNumber, "Nummer" },
                { SydatiaMappedDataFields.bPostalCode, "Postcode" }, { SydatiaMappedDataFields.bMunicipality, "Gemeente" }
            }, matched.Where(m => m.Value != null).ToDictionary(m => m.Key, m => m.Value));
        }

        [Fact]
        public void EveryRecordOfALongListIsValidatedInPartsTheServiceAccepts()
        {
            // Records 46, 92, 138, 184 and 230, one or two in each part, lack their house number.
            string[] records = Enumerable.Range(1, 230).Select(i => "\t\tPeeters\tRue de la Loi\t" + (i % 46 == 0 ? "" : (i % 200 + 1).ToString()) + "\t1000\tBruxelles").ToArray();
            int validated = 0, errors = 0;
            Run(Word(Header, records), form =>
            {
                IRecipientListValidateController controller = Validate(form);
                validated = controller.ValidateCount;
                errors = controller.ValidatedAddressesWithErrorsCount;
                return "buttonCancel";
            });

            // All 230 records are validated, and only the five without a house number count as
            // errors.
            Assert.Equal(new[] { 230, 5 }, new[] { validated, errors });
        }

        [Fact]
        public void EveryValidatedRecordButAnExactMatchCountsAsAnError()
        {
            // Record 1 is complete, record 2 lacks its postal code, record 3 has a misspelled
            // street and record 4 lacks its house number.
            WordApplication word = Word(Header, "\t\tPeeters\tRue de la Loi\t16\t1000\tBruxelles", "\t\tClaes\tKerkstraat\t5\t\tDilbeek",
                "\t\tMaes\tRue de la Loa\t16\t1000\tBruxelles", "\t\tJanssens\tBondgenotenlaan\t\t3000\tLeuven");
            List<string> withErrors = new List<string>();
            Run(word, form =>
            {
                IRecipientListValidateController controller = Validate(form);
                // With the filter on, NextWithError steps only through records with errors, so
                // record 1, the exact match, is skipped.
                controller.ShowOnlyWithErrors = true;
                int index;
                do
                {
                    index = controller.CurrentAddressIndex;
                    withErrors.Add(index + " " + controller.CurrentAddress.AddressStatus);
                    controller.NextWithError();
                }
                while (controller.CurrentAddressIndex != index);
                return "buttonCancel";
            });

            Assert.Equal(new[] { "2 MultipleMatches", "3 AnomalyInField", "4 AddressNotRecognized" }, withErrors);
        }

        [Fact]
        public void GarviNorReadsTheSelectedValuesAndAddressLinesTheAddinWritesToFill()
        {
            List<Address> recipients = new List<Address>
            {
                new Address(AddressType.Structured) { FirstName = "Jan", LastName = "Peeters", StreetName = "rue de la loi", Hn = "16", PostalCode = "1000", Municipality = "bruxelles" },
                new Address(AddressType.Structured) { LastName = "Janssens", StreetName = "Bondgenotenlaan", PostalCode = "3000", Municipality = "Leuven" }
            };
            DalneBex.WebService.WSGateway11.Check100Addresses(recipients, null, null);
            // Only the first recipient chooses the validated address; the second keeps the default
            // choice.
            recipients[0].WhatAddressSelected = WhatAddressSelected.Validated;
            List<ColumnIndex> columns = new[] { SydatiaMappedDataFields.bLastName, SydatiaMappedDataFields.bStreetName, SydatiaMappedDataFields.bHouseNumber, SydatiaMappedDataFields.bMunicipality }
                .Select((field, i) => new ColumnIndex(i, field)).ToList();
            FillMDBFileDataTableSourceParams data = new FillMDBFileDataTableSourceParams
            {
                // As the 64-bit fill sends them: each recipient as the address the user selected.
                recipientList = recipients.ConvertAll(r => r.SelectedAddress ?? r),
                fields = new[] { "Naam", "Straat", "Nummer", "Gemeente", "sydatia_Address1", "sydatia_Line2" }.Select(n => new FieldWrapper(null, n)).ToList(),
                ColumnIndexes = columns,
                additionalFields = new SydatiaAdditionalFields { Address1Name = "sydatia_Address1", Line2FieldName = "sydatia_Line2" },
                exportFilePath = "recipients.mdb"
            };
            string file = Path.Combine(Path.GetTempPath(), FillMDBFileDataTableSourceParams.DataToFillFilePath);
            // The second argument allows a file left by an earlier run to be overwritten; with
            // false, SettingsTests expects an IOException when the file exists.
            data.SaveToFile(file, true);

            // GarviNor's GetFromFile is private and static, so it is called by reflection with the
            // path as its only argument.
            GarviNorParams read = (GarviNorParams)typeof(GarviNorParams).GetMethod("GetFromFile", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { file });
            // GarviNor reads the field names back inside square brackets.
            Assert.Equal(new[] { "[Naam]", "[Straat]", "[Nummer]", "[Gemeente]", "[sydatia_Address1]", "[sydatia_Line2]" }, read.fields.Select(f => f.FieldName));
            for (int r = 0; r < recipients.Count; r++)
            {
                // For every column, the value that GarviNor reads through its x32 method equals
                // the value the add-in selected for that recipient.
                Assert.Equal(columns.Select(c => recipients[r].GetWizardSelectedValue(c.Field)), read.ColumnIndexes.Select(c => read.recipientList[r].GetWizardSelectedValuex32(c.Field)));
                // The third line and the second text line of each address also survive the round
                // trip unchanged.
                Assert.Equal(new[] { data.recipientList[r].Line3, data.recipientList[r].TextLine2.Value }, new[] { read.recipientList[r].Line3, read.recipientList[r].TextLine2.Value });
            }
        }

        /// <summary>
        /// A document whose mail merge reads the records given, tab-separated under header.
        /// </summary>
        private static WordApplication Word(string header, params string[] records)
        {
            // Each call writes over the same temporary file, header first and then one line for
            // each record.
            string path = Path.Combine(Path.GetTempPath(), "dalnebex-records.txt");
            File.WriteAllLines(path, new[] { header }.Concat(records));
            WordApplication word = new WordApplication();
            word.ActiveDocument.LoadText("Letter");
            // The mail merge of the document reads the file just written, so the header gives the
            // source field names.
            word.ActiveDocument.MailMergeSource.Load(path);
            return word;
        }

        /// <summary>
        /// Clicks Validate Recipient List as WordHost does, answering each dialog the add-in opens.
        /// </summary>
        private static int Run(WordApplication word, Func<Form, string> answer)
        {
            // rbValidateRecipientList is the ribbon control for Validate Recipient List; the
            // ribbon test also reads its state.
            return RunWordHost(word, answer, "rbValidateRecipientList");
        }

        /// <summary>
        /// The user goes Next from the field relations and waits for the list to be validated.
        /// </summary>
        private static IRecipientListValidateController Validate(Form wizard)
        {
            IRecipientListValidateController controller = ((IRecipientListValidateView)wizard).Controller;
            ((Button)Find(wizard, "buttonNext")).PerformClick();
            // WaitFor polls until the condition holds; after this, the controller's validation
            // counts cover the whole list.
            Desktop.WaitFor(() => controller.CurrentStep == RecipientListWizardStep.ContinueListIterate);
            return controller;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth-first: each control is listed before its own children, and then comes the next
            // sibling.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
