/*
 * A console entry point driven by a single argument, compared case-insensitively. "close" warns
 * the user up to five times while any winword process is running, and ends the process with an
 * exception if Word is still open after that. "open" attaches to a running Word through late-bound
 * COM, or starts one, shows it and adds a blank document. Any other argument count or value does
 * nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;

using System.Windows.Forms;

namespace WordUtils {
		    static class Program {
		        [DllImport("user32.dll")]
		        public static extern IntPtr GetDesktopWindow();
		
		        [STAThread]
		        static void Main(string[] args) {
		            // With no arguments or more than one, Main returns at once.
		            if (args.Length == 1) {
		                if (String.Compare(args[0].ToLower(), "close", StringComparison.InvariantCulture) == 0) {					
		                    if (!waitWhileWordClosed()) {	
		                         // The unhandled exception ends the process abnormally instead of
		                         // with a normal return.
		                         throw new Exception("Terminate process");
		                    }
		                }
		                if (String.Compare(args[0].ToLower(), "open", StringComparison.InvariantCulture) == 0) {					
		                    openWord(args);
		                }
		            }
		        }
		
		        /// <summary>
		        /// Word is driven through reflection on COM objects, so no Word interop types are
		        /// needed. A new document is added only when a new Word instance is started, not
		        /// when one is already running.
		        /// </summary>
		        private static void openWord(string[] args) {
		            if (args.Length > 0) {
		                Trace.WriteLine("@@@ Word_Utils - " + args[0]);
		            } else {
		                Trace.WriteLine("@@@ WordUtils");
		            }
		            Trace.WriteLine("@@@ sydatia.openWord");
		
		            object word = null;
		            object documents = null;
		            object document = null;
		
		            try {
		                try {
		                    // This throws when no Word instance is registered as running, and the
		                    // catch then starts a new one.
		                    word = Marshal.GetActiveObject("Word.Application");
		                    Trace.WriteLine("@@@ sydatia.word exists");
		                } catch (Exception) {
		                    Trace.WriteLine("@@@ sydatia.try create word");
		                    Type wordType = Type.GetTypeFromProgID("Word.Application");
		                    word = Activator.CreateInstance(wordType);

		                    if (word != null) {
		                        // Word is made visible before the document is added.
		                        word.GetType().InvokeMember("Visible", BindingFlags.Instance | BindingFlags.SetProperty, null, word, new object[] { true });
		                        documents = word.GetType().InvokeMember(
		
		                            "Documents",
		                            BindingFlags.GetProperty,
		                            null,
		                            word,
		                            new object[0]);
		                        if (documents != null) {
		                            document = documents.GetType().InvokeMember(
		
		                        "Add",
		                         BindingFlags.InvokeMethod | BindingFlags.Instance,
		
		                         null,
		                         documents,
		                         new object[0]
		                     );
		                        }
		                    }
		            }
		                                }
		                                catch (Exception e) {
		            // Any COM or reflection failure is traced and swallowed, so the "open" command
		            // always returns normally.
		            Trace.WriteLine("@@@ sydatia." + e.Message);
		        }
		                    finally {
		            // The references are released in reverse order of acquisition: document, then
		            // the collection, then the application.
		            if (document != null) {
		                System.Runtime.InteropServices.Marshal.ReleaseComObject(document);
		            }
		            document = null;
		            if (documents != null) {
		                System.Runtime.InteropServices.Marshal.ReleaseComObject(documents);
		            }
		            documents = null;
		            if (word != null) {
		                System.Runtime.InteropServices.Marshal.ReleaseComObject(word);
		            }
		            word =null;

		        }

		    }

		        /// <summary>
		        /// Returns true when no "winword" process exists, false when Word still runs
		        /// after the fifth warning. An unexpected exception is traced and also yields true,
		        /// so setup goes on.
		        /// </summary>
		        private static bool waitWhileWordClosed() {
		            // Counts the warnings shown. The loop stops after the fifth.
		            int i = 0;
		                        try {
		                            // The desktop window is used as the owner of the warning
		                            // dialog.
		                            WindowWrapper wrapper = new WindowWrapper(GetDesktopWindow());
		                            do {
		                                // Process names are given without the .exe extension.
		                                Process[] wordProcesses = System.Diagnostics.Process.GetProcessesByName("winword");
		                                if (wordProcesses.Length <= 0) {
		                                    return true;
		                                }
		                                i++;
		                                // The dialog's result is only traced. Whatever button is
		                                // pressed, the loop checks for Word again.
		                                DialogResult result = DalneBex.Dialog.MessageBoxForm.Show(wrapper, getLocalizedMessageError(),
                                                        "sydatia Add-in", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                                        true, DalneBex.Dialog.MessageBoxForm.CloseButtonVisibility.Hide
                                            );
		                                Trace.WriteLine("@@@ sydatia.waitWhileWordClosed: " + result.ToString());
		                            } while (i < 5);
		                            // Word may have been closed while the fifth warning was shown.
		                            return System.Diagnostics.Process.GetProcessesByName("winword").Length <= 0;
		                        }
		                        catch (Exception e) {
		                            Trace.WriteLine("@@@ sydatia.waitWhileWordClosed : " + e.Message);
		                        }
		                        return true;
		                    }

                    /// <summary>
                    /// Chooses the warning text from the current UI culture's LCID. A neutral
                    /// parent culture also matches, so fr-CA, with LCID 3084 and parent fr (0x0c),
                    /// gets the French text, and nl-BE, with parent nl (0x13), gets the Dutch text.
                    /// </summary>
                    private static string getLocalizedMessageError() {
                        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                        Trace.WriteLine("culture.LCID = " + culture.LCID.ToString());
                        if (culture.LCID == 1043 || (culture.Parent != null && culture.Parent.LCID == 0x13)) {
                            //Dutch
                            return "Microsoft Word is not steeds actief op uw machine.\n\n" +
                                "Gelieve  Microsoft Word af te sluiten zodat de installation kan uitgevoerd worden.";
                        } else if (culture.LCID == 1031) {
                            // German (1031) receives the English text here, the same as the
                            // default branch.
                            return "Microsoft Word is currently running on your machine.\n\n" +
                                    "Please close Word to complete the installation process.";
                        } else if (culture.LCID == 1036 || (culture.Parent != null && culture.Parent.LCID == 0x0c)) {
                            //French
                            return "Microsoft Word est ouvert.\n\n" +
                                 "Veuillez fermer Word afin que la installation puisse continuer.";
                        } else {
                            // Every culture not matched above receives the English text.
                            return "Microsoft Word is currently running on your machine.\n\n" +
                                    "Please close Word to complete the installation process.";
                        }
                    }
                }
}
