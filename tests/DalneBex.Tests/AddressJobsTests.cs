/*
 * Runs each ribbon job of the add-in end to end and checks what it leaves behind. A test builds an
 * in-memory Word application holding some text and hands it to RunWordHost through Run, with a
 * callback that answers every dialog the add-in opens by returning the name of the button to
 * press. The test then inspects the dialogs Word was asked to show, the shapes, variables and
 * custom XML parts left in the document, or the saved settings and ribbon. EnterDeliveryAddress
 * and Validated copy the wizard's validated address into the validated field, and the assertions
 * compare it with what reached Word.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AddinExpress.MSO;
using DalneBex.Dialog;
using DalneBex.Model;
using DalneBex.Options;
using DalneBex.Settings;
using DalneBex.Tests.Helpers;
using static DalneBex.Tests.Helpers.Desktop;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Word.InMemory;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// The address jobs, each started from its button as WordHost loads the add-in into the Word
    /// stand-in, with a user answering the add-in's dialogs and the stand-in address service
    /// validating.
    /// </summary>
    public class AddressJobsTests
    {
        /// <summary>
        /// Text the wizard showed in richTextValidatedAddress after the last validation. Validated
        /// sets it, and it stays null until a test's callback reaches a wizard, so assertions on it
        /// only hold after a wizard has run.
        /// </summary>
        private string validated;

        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each one. It puts back
        /// the shared AddinModel settings that earlier tests may have changed.
        /// </summary>
        public AddressJobsTests()
        {
            // The wizards validate against this service, so it must be running before any job
            // starts.
            AddressServiceHost.Start();
            // With both flags set, the first-run options form and the return-address page stay out
            // of the dialog sequence, so a callback only meets the delivery wizard. Tests that
            // need those steps clear a flag again.
            AddinModel.Instance.Settings.OptionsAlreadyShown = true;
            AddinModel.Instance.Settings.SkipReturnAddress = true;
        }

        [Fact]
        public void EnvelopesOpenWordsEnvelopeDialogWithTheValidatedDeliveryAddress()
        {
            WordApplication word = Word("Letter");
            // EnterDeliveryAddress can serve as the whole answer because, with both flags set, the
            // only dialog the Envelopes job opens is the address wizard.
            Run(word, EnterDeliveryAddress, "rbEnvelopes");

            // Single also checks that exactly one Word dialog was shown.
            WordDialog dialog = word.ShownDialogs.Single();
            Assert.Equal(WdWordDialog.wdDialogToolsCreateEnvelope, dialog.Kind);
            // The envelope receives the text the wizard displayed after validation, not the fields
            // that were typed.
            Assert.Equal(validated, dialog.AddrText);
        }

        [Fact]
        public void LabelsGetTheReturnAddressOfTheFirstRunOptionsAndTheDeliveryAddressSavedInTheDocument()
        {
            // Clearing the flag makes the first job show the first-run prompt and the options
            // form, and the return address typed there is what later reaches the labels.
            AddinModel.Instance.Settings.OptionsAlreadyShown = false;
            WordApplication word = Word("Letter");
            // Insert runs first and saves the delivery address in the document. Labels then opens
            // its wizard already filled from that saved address.
            Run(word, form =>
            {
                // Four dialogs arrive in turn: the first-run message box, the options form, the
                // Insert wizard with an empty street box, and the Labels wizard whose street box
                // already holds the saved street. The street box alone tells the two wizards
                // apart.
                if (form is OptionsFormNew)
                {
                    Find(form, "textBoxStreetName").Text = "Kerkstraat";
                    Find(form, "textBoxHN").Text = "5";
                    Find(form, "textBoxPostalCode").Text = "1700";
                    Find(form, "textBoxMunicipality").Text = "Dilbeek";
                    return "buttonOK";
                }
                // The first-run prompt, the Insert wizard, then the Labels wizard showing the address Insert saved.
                return form is MessageBoxForm ? "buttonOK" : Find(form, "textBoxStreetName").Text.Length > 0 ? "buttonNext" : EnterDeliveryAddress(form);
            }, "rbInsert", "rbLabels");

            WordDialog dialog = word.ShownDialogs.Single();
            Assert.Equal(WdWordDialog.wdDialogToolsCreateLabels, dialog.Kind);
            Assert.Equal(validated, dialog.AddrText);
            // The return address entered in the options form has been stored and is passed to the
            // labels dialog as EnvReturn.
            Assert.Contains("Kerkstraat 5", (string)dialog.EnvReturn);
        }

        [Fact]
        public void InsertPutsBothAddressesInTextBoxesAsTheSettingsSayAndSavesTheDeliveryAddress()
        {
            IAddinSettings settings = AddinModel.Instance.Settings;
            // Clearing the flag makes the Insert wizard start on the return-address page, which is
            // prefilled from the ReturnAddress set below.
            settings.SkipReturnAddress = false;
            settings.ReturnAddress = new Address(AddressType.Structured) { StreetName = "Kerkstraat", Hn = "5", PostalCode = "1700", Municipality = "Dilbeek" };
            WordApplication word = Word("Letter");
            // The callback presses Next on the return-address page itself, then fills and
            // validates the delivery page of the same form and returns Next to finish.
            Run(word, form =>
            {
                ((Button)Find(form, "buttonNext")).PerformClick();
                return EnterDeliveryAddress(form);
            }, "rbInsert");

            // The shapes are found by name, and Single checks that exactly one of each was added.
            WordShape returnBox = word.ActiveDocument.Shapes.List.Single(s => s.Name == "sydatia-return-address-[1]");
            WordShape deliveryBox = word.ActiveDocument.Shapes.List.Single(s => s.Name == "sydatia-destination-address-[1]");
            // Position and font size are compared as arrays, so a failure reports all three values
            // at once.
            Assert.Equal(new float[] { settings.ReturnAddressPosition.Left, settings.ReturnAddressPosition.Top, settings.ReturnAddressFontSize },
                new float[] { returnBox.Left, returnBox.Top, returnBox.TextFrame.TextRange.Font.Size });
            Assert.Equal(new float[] { settings.DestinationAddressPosition.Left, settings.DestinationAddressPosition.Top, settings.DestinationAddressFontSize },
                new float[] { deliveryBox.Left, deliveryBox.Top, deliveryBox.TextFrame.TextRange.Font.Size });
            // The return box holds two lines joined by a line feed: street and number, then postal
            // code and municipality.
            Assert.Equal("Kerkstraat 5\n1700 Dilbeek", returnBox.Story.Text);
            Assert.Equal(validated, deliveryBox.Story.Text);
            // The delivery address is stored as a custom XML part whose ID is kept in a document
            // variable. The test follows the ID to the part and checks that its XML holds the
            // typed street.
            string saved = word.ActiveDocument.Variables.List.Single(v => v.Name == "sydatiaSavedXMLAddressID").Value;
            Assert.Contains("<StreetName>Rue de la Loi</StreetName>", word.ActiveDocument.CustomXMLParts.SelectByID(saved).XML);
        }

        [Fact]
        public void ValidateReplacesTheSelectionLineByLineKeepingIndentsAndAsksForTextWhenNothingIsSelected()
        {
            // Three lines separated by carriage returns, the second indented by a tab and the
            // third by two spaces. Word selects all of it.
            WordApplication word = Word("Dear,\r\tRUE de la LOI 16\r  1000 bruxelles");
            // Validated is the whole answer, because the Validate job opens its wizard on the
            // selected text and only needs the validation awaited before Next.
            Run(word, Validated, "rbValidate");
            string[] lines = validated.Split('\n');
            Assert.Equal(lines[0] + "\r\t" + lines[1] + "\r  " + lines[2] + "\r", word.ActiveDocument.Main.Text);

            string message = null;
            // With an empty selection at the start, the job shows a message instead of the wizard.
            // The callback captures the message's labelText and compares it with the localized
            // SelectText string.
            word.Selection.SetRange(0, 0);
            Run(word, form =>
            {
                message = Find(form, "labelText").Text;
                return "buttonOK";
            }, "rbValidate");
            Assert.Equal(AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.SelectText"), message);
        }

        [Fact]
        public void OptionsSaveToSettingsXmlAndALanguageChangeRelabelsTheRibbon()
        {
            // The language is kept on the shared model, so the finally block always puts English
            // back for the tests that follow.
            try
            {
                Run(Word(""), form =>
                {
                    // Down picks the first language, English, and then the next, French.
                    Control languages = Find(form, "cbOptionLanguage");
                    // OnKeyDown is protected, so it is called through reflection. Invoke
                    // dispatches virtually, so the combo box handles the Down keys as it would
                    // from a keyboard.
                    MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                    keyDown.Invoke(languages, new object[] { new KeyEventArgs(Keys.Down) });
                    keyDown.Invoke(languages, new object[] { new KeyEventArgs(Keys.Down) });
                    ((Button)Find(form, "buttonPageInsertParameters")).PerformClick();
                    Find(form, "tbDestinationAddressFontSize").Text = "15";
                    return "buttonOK";
                }, "rbOptions");

                // Loading the settings XML again shows that OK wrote the new font size.
                Assert.Equal(15, XmlSettings.Load().DestinationAddressFontSize);
                Assert.Equal("fr", RegistrySettings.Instance.CurrentLngID);
                // The ribbon caption must now be the French text for the same control.
                Assert.Equal(AddinModel.Instance.GetLocalizedText("Ribbon.rbEnvelopes", "fr"), Button("rbEnvelopes").Caption);
            }
            finally
            {
                AddinModel.Instance.CurrentLngId = "en";
            }
        }

        [Fact]
        public void WindowSelectionChangeDisablesTheAddressButtonsOnAShapeWhereTheyOpenNothingAndEnablesThemOnText()
        {
            // A text box shape is added and selected, so the first selection-change event sees a
            // shape rather than text. AddTextbox takes its anchor by reference, which is why a
            // null local is passed.
            WordApplication word = Word("Letter");
            object anchor = null;
            word.Selection.SelectShape((WordShape)word.ActiveDocument.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 50, 50, ref anchor));
            bool enabledOnShape = true;
            Exception thrown;
            // RunAnswering returns how many dialogs were answered. Zero means neither the event
            // nor the Envelopes job opened anything.
            int opened = Desktop.RunAnswering(() =>
            {
                // The selection-change event is raised while the shape is selected, and then the
                // Envelopes job is started against the disabled button.
                WordHost.Program.Run(word, "WindowSelectionChange", "rbEnvelopes");
                enabledOnShape = Button("rbEnvelopes").Enabled;
                // The range 0 to 6 covers all six characters of the text, so the selection is back
                // on text before the event is raised again.
                word.Selection.SetRange(0, 6);
                AddinModule.CurrentInstance.RaiseWordEvent("WindowSelectionChange", word.Selection);
            }, form => "buttonOK", out thrown);

            Assert.Equal(0, opened);
            Assert.False(enabledOnShape);
            Assert.True(Button("rbEnvelopes").Enabled && Button("rbLabelsMailings").Enabled);
        }

        /// <summary>
        /// A document holding text, all of it selected.
        /// </summary>
        private static WordApplication Word(string text)
        {
            WordApplication word = new WordApplication();
            word.ActiveDocument.LoadText(text);
            return word;
        }

        /// <summary>
        /// Raises the jobs in word as WordHost does, answering each dialog the add-in opens; the
        /// add-in's error dialog fails the test.
        /// </summary>
        private static void Run(WordApplication word, Func<Form, string> answer, params string[] jobs)
        {
            // The error dialog is answered with OK so the run finishes instead of waiting. Its
            // stack trace is kept and asserted null afterwards, so the failure message carries the
            // trace.
            string error = null;
            RunWordHost(word, form =>
            {
                if (form is ExceptionForm)
                {
                    error = Find(form, "tbStackTrace").Text;
                    return "buttonOK";
                }
                return answer(form);
            }, jobs);
            Assert.Null(error);
        }

        /// <summary>
        /// The user types a delivery address in the wizard and validates it.
        /// </summary>
        private string EnterDeliveryAddress(Form wizard)
        {
            Find(wizard, "textBoxStreetName").Text = "Rue de la Loi";
            Find(wizard, "textBoxHN").Text = "16";
            Find(wizard, "textBoxPostalCode").Text = "1000";
            Find(wizard, "textBoxMunicipality").Text = "Bruxelles";
            ((Button)Find(wizard, "buttonValidate")).PerformClick();
            return Validated(wizard);
        }

        /// <summary>
        /// Waits for the wizard's validation to come back and goes on with the validated address
        /// it shows.
        /// </summary>
        private string Validated(Form wizard)
        {
            // WaitFor polls until the validation has finished and the result box holds text.
            Desktop.WaitFor(() => !((AddressForm)wizard).Address.ValidateInProgress && Find(wizard, "richTextValidatedAddress").Text.Length > 0);
            validated = Find(wizard, "richTextValidatedAddress").Text;
            // Next moves the wizard on with the validated address.
            return "buttonNext";
        }

        private static ADXRibbonButton Button(string name)
        {
            // FindControl looks the control up by its ID, and the cast fails the test if that ID
            // is not a ribbon button.
            return (ADXRibbonButton)AddinModule.CurrentInstance.FindControl(name);
        }

        [Fact]
        public void AnErrorReportedFromAnotherThreadAfterAnErrorDialogIsStillShown()
        {
            Exception thrown;
            // The returned count covers both error dialogs, so a count of 2 shows the second one
            // was not dropped.
            int shown = RunAnswering(() =>
            {
                // No jobs are passed, so this only loads the add-in before the errors are
                // reported.
                WordHost.Program.Run(Word("Letter"));
                ExceptionForm.ShowExceptionError(new InvalidOperationException("first"));
                // The second error comes from a new thread. Join keeps the run open until that
                // report has been handled.
                Thread worker = new Thread(() => ExceptionForm.ShowExceptionError(new InvalidOperationException("second")));
                worker.Start();
                worker.Join();
            }, form => "buttonOK", out thrown);

            Assert.Null(thrown);
            Assert.Equal(2, shown);
        }

        [Fact]
        public void ValidateThroughADetectedProxyThatAsksForALoginUsesTheLoginTheUserEnters()
        {
            // The detected proxy answers 407 until a request brings the user's login, then passes it on to the service.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener proxy = new HttpListener();
            // The * host accepts requests whatever host name they carry, including the service
            // host name the proxied requests name.
            proxy.Prefixes.Add("http://*:" + port + "/");
            proxy.Start();
            // The Proxy-Authorization value Basic authentication expects: the scheme name, then
            // the Base64 of user:password.
            string login = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("paul:secret"));
            // Serves one request at a time in the background. GetContext throws once the finally
            // block stops the listener, and that ends this task.
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext context = proxy.GetContext();
                    // A request without the expected login gets 407 with a Basic challenge, which
                    // leads the add-in to show its login form.
                    if (context.Request.Headers["Proxy-Authorization"] != login)
                    {
                        context.Response.StatusCode = 407;
                        context.Response.AddHeader("Proxy-Authenticate", "Basic realm=\"proxy\"");
                    }
                    else
                    {
                        using (WebClient service = new WebClient())
                        using (MemoryStream request = new MemoryStream())
                        {
                            // The request body and content type are forwarded unchanged to the
                            // real service URL, and the reply is copied back with the service's
                            // content type.
                            context.Request.InputStream.CopyTo(request);
                            service.Headers["Content-Type"] = context.Request.ContentType;
                            byte[] reply = service.UploadData(AddressServiceHost.Url, request.ToArray());
                            context.Response.ContentType = service.ResponseHeaders["Content-Type"];
                            context.Response.OutputStream.Write(reply, 0, reply.Length);
                        }
                    }
                    // Closing sends the response in both branches.
                    context.Response.Close();
                }
            });
            // The current proxy, proxy type and service URL are kept here so the finally block can
            // restore them.
            IWebProxy detected = WebRequest.DefaultWebProxy;
            ProxySettings settings = AddinModel.Instance.Settings.ProxySettings;
            ProxySettingsType type = settings.Type;
            // The service URL now names a host under the reserved .test domain, so the call cannot
            // reach the service directly. Only the proxy, which forwards to the real URL, can
            // answer it.
            DalneBex.Properties.Settings.Default["DalneBex_sydatiaWebservicesv11_ExternalMailingAddressProofingCS_v1_1"] = AddressServiceHost.Url.Replace("127.0.0.1", "address-service.test");
            try
            {
                // The local listener becomes the system proxy that the auto-detect setting picks
                // up.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                settings.Type = ProxySettingsType.AutoDetectProxy;
                int logins = 0;
                Run(Word("Rue de la Loi 16\r1000 Bruxelles"), form =>
                {
                    if (form is LoginForm)
                    {
                        // The login form may appear only once, so the entered login must be reused
                        // for the retried request.
                        Assert.Equal(1, ++logins);
                        Find(form, "textBoxUserName").Text = "paul";
                        Find(form, "textBoxPassword").Text = "secret";
                        return "buttonOK";
                    }
                    return Validated(form);
                }, "rbValidate");
                // The reply passed through the proxy reached the wizard with the validated postal
                // code and municipality.
                Assert.Contains("1000 Bruxelles", validated);
            }
            finally
            {
                proxy.Stop();
                WebRequest.DefaultWebProxy = detected;
                settings.Type = type;
                // The stored login is cleared so later tests do not send it.
                settings.AutoDetectUserName = settings.AutoDetectPassword = string.Empty;
                DalneBex.Properties.Settings.Default["DalneBex_sydatiaWebservicesv11_ExternalMailingAddressProofingCS_v1_1"] = AddressServiceHost.Url;
            }
        }

        [Fact]
        public void TheWizardPaintsTheHintOfAnEmptyBoxAndLeavesThePaintUsableForWhatFollowsIt()
        {
            // The initial message makes the test fail if the handler never ran.
            string failure = "not painted";
            Run(Word("Letter"), form =>
            {
                // The hint laid over the empty company box, and a handler painting after it.
                Control hint = ((Dialog.CustomControls.CustomTextBox)Find(form, "textBoxCompanyName")).InnerTextBox.Controls[0];
                // Handlers run in subscription order, so this one paints after the add-in's own.
                // An ArgumentException from MeasureString, which GDI+ throws for a disposed
                // Graphics, is recorded as the failure.
                hint.Paint += (s, e) =>
                {
                    try
                    {
                        e.Graphics.MeasureString("Company", hint.Font);
                        failure = null;
                    }
                    catch (ArgumentException disposed)
                    {
                        failure = disposed.Message;
                    }
                };
                // Refresh repaints at once, so the handler has run before the wizard is completed.
                hint.Refresh();
                return EnterDeliveryAddress(form);
            }, "rbEnvelopes");

            Assert.Null(failure);
        }
    }
}
