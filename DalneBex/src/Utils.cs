/*
 * Static helpers shared by the add-in. FileInUse tests whether a file can be opened. The Dpi144
 * flag, assembly version and folder, and culture-aware number parsing serve the UI. Encrypt and
 * Decrypt turn text into Base64 AES ciphertext and back with a fixed derived key. The document
 * helpers store data in the active Word document. A custom XML part is saved under a name, and its
 * Id is kept in a document variable of the same name, so the add, get and delete methods depend on
 * one another. The same file also holds a serialization deep copier, FieldRelation's change
 * tracking, and a rolling in-memory log capped at 100 lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AddinExpress.MSO;
using DalneBex.Dialog;
using DalneBex.Dialog.CustomControls;
using Word = Microsoft.Office.Interop.Word;

namespace DalneBex
{
    class Utils
    {
        /// <summary>
        /// Screen DPI, to be set by other code. It stays 0 until then, so Dpi144 is false by
        /// default.
        /// </summary>
        public static int Dpi = 0;

        /// <summary>
        /// The file is opened in Open mode, which asks for read/write access and shares read only.
        /// A file another process holds for writing makes the open throw, and the method reports
        /// true. Any other failure, such as a bad path or denied access, also reports true. A
        /// missing file reports false. The stream is closed at once, so no lock is kept.
        /// </summary>
        public static bool FileInUse(string file)
        {
            try
            {
                if (!File.Exists(file))
                {
                    Log.Add("File.NotExist");
                    return false;
                }

                using (FileStream stream = new FileStream(file, FileMode.Open))
                {
                    Log.Add("File.Opened");
                    return false;
                }
            }
            catch
            {
                Log.Add("File.InUse");
                return true;
            }
        }

        /// <summary>
        /// True at 144 DPI and above, which is 150% of the 96 DPI baseline.
        /// </summary>
        public static bool Dpi144
        {
            get
            {
                return Dpi >= 144;
            }
        }

        /// <summary>
        /// Returns the file version stored in the DLL's version resource, not the assembly identity
        /// version. It may be null if the file has no version resource.
        /// </summary>
        public static string AssemblyVersion()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
            string version = fvi.FileVersion;
            return version;
        }

        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI. UriBuilder.Path keeps escapes such as %20, so the path
                // is unescaped before taking its directory, which turns "My%20Addins" back into
                // "My Addins".
                string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return System.IO.Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// Keeps one ToolTip per control, so a repeat call can replace the old one and
        /// ClearAllTooltips can dispose them all.
        /// </summary>
        static Dictionary<Control, ToolTip> tooltips = new Dictionary<Control, ToolTip>();

        /// <summary>
        /// Converts text to integer
        /// </summary>
        /// <param name="text">String value</param>
        /// <param name="defaultValue">Default value</param>
        /// <returns>Converted integer or default value</returns>
        public static int TextToInt(string text, int defaultValue)
        {
            try
            {
                // Convert.ToInt32 returns 0 for a null string rather than throwing, so null gives
                // 0, not defaultValue. "12" gives 12. Empty, non-numeric or out-of-range text
                // throws and gives defaultValue.
                return Convert.ToInt32(text);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Converts text to double
        /// </summary>
        /// <param name="text">String value</param>
        /// <param name="defaultValue">Default value</param>
        /// <returns>Converted double or default value</returns>
        public static double TextToDouble(string text, double defaultValue)
        {

            // Parsing uses the installed UI culture's separators. On a culture with a comma
            // decimal, "1,5" gives 1.5. On en-US the comma is a group separator, so the same text
            // gives 15. Null or bad text throws and returns defaultValue.
            System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InstalledUICulture;
            System.Globalization.NumberFormatInfo numberFormatInfo = (System.Globalization.NumberFormatInfo)cultureInfo.NumberFormat.Clone();
           
            try
            {
                return double.Parse(text, numberFormatInfo);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The text is encoded as UTF-16 and encrypted with AES. The key and IV come from PBKDF2
        /// over a fixed password and salt, so the same text always gives the same Base64 output. If
        /// anything fails, including null input, the input comes back unchanged. Callers cannot
        /// tell encrypted from unencrypted text by the return value alone.
        /// </summary>
        public static string Encrypt(string text)
        {
            try
            {
                string password = "<password>";
                var chars = UnicodeEncoding.Unicode.GetBytes(text);

                using (var aes = Aes.Create())
                {
                    var rfc = new Rfc2898DeriveBytes(password, Encoding.ASCII.GetBytes("SaltPlaceholder"));

                    // The first 32 derived bytes form the key and the next 16 the IV. Decrypt must
                    // draw them in this same order to get the same pair.
                    aes.Key = rfc.GetBytes(32);
                    aes.IV = rfc.GetBytes(16);

                    using (var ms = new MemoryStream())
                    {
                        using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(chars, 0, chars.Length);
                            // Closing the stream writes the final padded block. Reading ms before
                            // this would lose the last block.
                            cs.Close();
                        }

                        text = Convert.ToBase64String(ms.ToArray());
                    }
                }

                return text;
            }
            catch (Exception)
            {
            }

            return text;
        }

        /// <summary>
        /// Reverses Encrypt: Base64 is decoded, decrypted with the same derived key and IV, then
        /// read as UTF-16. Text that is not valid Base64, or does not decrypt, is returned
        /// unchanged. For example, "abc" comes back as "abc", so plain values pass through.
        /// </summary>
        public static string Decrypt(string text)
        {
            try
            {
                string password = "<password>";
                byte[] bytes = Convert.FromBase64String(text);
                using (var aes = Aes.Create())
                {
                    var rfc = new Rfc2898DeriveBytes(password, Encoding.ASCII.GetBytes("SaltPlaceholder"));

                    aes.Key = rfc.GetBytes(32);
                    aes.IV = rfc.GetBytes(16);

                    using (var ms = new MemoryStream()) //create memory stream for our response
                    {
                        using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(bytes, 0, bytes.Length);
                            // As in Encrypt, closing flushes the final block and removes the
                            // padding before ToArray is read.
                            cs.Close();
                        }

                        text = Encoding.Unicode.GetString(ms.ToArray());
                    }
                }

                return text;
            }
            catch (Exception)
            {
            }

            return text;
        }

        /// <summary>
        /// Sets Tooltip for control and all it's children
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="text">Text</param>
        public static void SetTooltipForControl(System.Windows.Forms.Control control, string text)
        {
            // Calling again for the same control replaces its tooltip rather than stacking a
            // second one.
            if( tooltips.ContainsKey(control) )
            {
                // Remove all actual tooltips
                tooltips[control].RemoveAll();
                tooltips.Remove(control);
            }
            
            ToolTip tooltip = new ToolTip();
            // The tooltip shows after 500 ms of hovering.
            tooltip.InitialDelay = 500;
            tooltip.SetToolTip(control, text);
            tooltips.Add(control, tooltip);

            // Every descendant gets its own ToolTip and registry entry with the same text, so the
            // whole subtree shows it.
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                Utils.SetTooltipForControl(child, text);

                // This control type also receives the text through its own TooltipText property.
                if (child is CustomTextBoxWithPlaceholder)
                {
                    (child as CustomTextBoxWithPlaceholder).TooltipText = text;
                }
            }
        }

        /// <summary>
        /// Disposes every registered ToolTip and empties the registry. The controls themselves are
        /// not touched.
        /// </summary>
        public static void ClearAllTooltips()
        {
            foreach (ToolTip tooltip in tooltips.Values)
            {
                tooltip.Dispose();
            }
            tooltips.Clear();
        }
        /// <summary>
        /// Stores a string in a named variable of the active document. Any variable with that name
        /// is deleted first, then Add creates it fresh. If there is no document or variable
        /// collection, the method returns silently. Errors from the final Add are rethrown, with
        /// the variable name added to the exception's Data.
        /// </summary>
        static public void SaveVariableToDocument(string name, string value)
        {
            Word.Document doc = null;
            Word.Variables variables = null;
            Word.Variable variable = null;
            try
            {
                // Get the current document.
                doc = (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).WordApp.ActiveDocument;
                if (doc == null)
                {
                    return;
                }
                // Get the collection of variables associated with the document.
                variables = doc.Variables;
                if (variables == null)
                {
                    return;
                }

                // Word collections start at 1. The count is read once. The loop stops after the
                // delete so it does not keep indexing into a collection that has just shrunk.
                for (int i = variables.Count, j = 1; j <= i; j++)
                {
                    Word.Variable var = null;
                    try
                    {
                        object id = j;
                        var = variables.Item(ref id);

                        if (var == null)
                        {
                            continue;
                        }

                        if (var.Name == name)
                        {
                            // Variable already exists, delete and recreate.
                            var.Delete();
                            break;
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        if (var != null)
                        {
                            // Each Variable wrapper is released in the finally block, including
                            // when the loop continues or breaks.
                            Utils.ReleaseComObject(var);
                        }
                        var = null;
                    }
                }

                // Save value.
                object val = value;
                // The returned Variable is kept only so the finally block can release it.
                variable = variables.Add(name, ref val);
            }
            catch (Exception ex)
            {
                ex.Data.Add("SaveVariableToDocument", name);
                throw;
            }
            finally
            {
                // Released in reverse order of acquisition: variable, then collection, then
                // document.
                if (variable != null)
                {
                    Utils.ReleaseComObject(variable);
                }
                variable = null;

                if (variables != null)
                {
                    Utils.ReleaseComObject(variables);
                }
                variables = null;

                if (doc != null)
                {
                    Utils.ReleaseComObject(doc);
                }
                doc = null;

            }
        }

        /// <summary>
        /// Returns the value of the first variable whose name matches exactly. It returns null when
        /// there is no document, no match, or any error, because the outer catch swallows
        /// everything.
        /// </summary>
        static public string GetVariableFromDocument(string name)
        {
            Word.Document doc = null;
            Word.Variables variables = null;
            try
            {
                // Get the current document.
                doc = (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).WordApp.ActiveDocument;
                if (doc == null)
                {
                    return null;
                }
                // Get the collection of variables associated with the document.
                variables = doc.Variables;
                if (variables == null)
                {
                    return null;
                }

                for (int i = variables.Count, j = 1; j <= i; j++)
                {
                    Word.Variable variable = null;
                    try
                    {
                        object id = j;
                        variable = variables.Item(ref id);

                        if (variable == null)
                        {
                            continue;
                        }

                        if (variable.Name == name)
                        {
                            // The finally blocks still run after this return, so the variable,
                            // collection and document are released.
                            return variable.Value;
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        if (variable != null)
                        {
                            Utils.ReleaseComObject(variable);
                        }
                        variable = null;
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                if (variables != null)
                {
                    Utils.ReleaseComObject(variables);
                }
                variables = null;

                if (doc != null)
                {
                    Utils.ReleaseComObject(doc);
                }
                doc = null;

            }

            return null;
        }

        /// <summary>
        /// Deletes the named variable if present and always returns null. Unlike
        /// SaveVariableToDocument, the loop does not stop at a match. An Item call past the
        /// shrunken end throws and is swallowed by the inner catch.
        /// </summary>
        static public string DeleteVariableFromDocument(string name)
        {
            Word.Document doc = null;
            Word.Variables variables = null;
            try
            {
                // Get the current document.
                doc = (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).WordApp.ActiveDocument;
                if (doc == null)
                {
                    return null;
                }
                // Get the collection of variables associated with the document.
                variables = doc.Variables;
                if (variables == null)
                {
                    return null;
                }

                for (int i = variables.Count, j = 1; j <= i; j++)
                {
                    Word.Variable variable = null;
                    try
                    {
                        object id = j;
                        variable = variables.Item(ref id);

                        if (variable == null)
                        {
                            continue;
                        }

                        if (variable.Name == name)
                        {
                            variable.Delete();
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        if (variable != null)
                        {
                            Utils.ReleaseComObject(variable);
                        }
                        variable = null;
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                if (variables != null)
                {
                    Utils.ReleaseComObject(variables);
                }
                variables = null;

                if (doc != null)
                {
                    Utils.ReleaseComObject(doc);
                }
                doc = null;

            }

            return null;
        }

        /// <summary>
        /// Stores xml as a custom XML part and records the part's Id in a document variable named
        /// name. Before Word 12 it does nothing. CustomXMLParts and its members are reached by
        /// late-bound InvokeMember calls.
        /// </summary>
        static public void AddCustomXMLPartToDocument(string name, string xml)
        {
            if (AddinModule.CurrentInstance.HostMajorVersion < 12)
            {
                // Saving custom xml parts is supported only for Word 2007 and above.
                return;
            }

            Word.Document doc = null;
            object customXMLParts = null;
            object customXMLPart = null;

            try
            {
                // Delete custom xml part and variable.
                Utils.DeleteCustomXMLPartFromDocument(name);
                // The old part must be deleted before the variable.
                // DeleteCustomXMLPartFromDocument finds the part through the variable's Id, so
                // deleting the variable first would leave the old part behind.
                Utils.DeleteVariableFromDocument(name);

                // Get the current document.
                doc = (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).WordApp.ActiveDocument;
                if (doc == null)
                {
                    return;
                }

                // Get collection of custom xml parts.
                customXMLParts = doc.GetType().InvokeMember("CustomXMLParts", System.Reflection.BindingFlags.GetProperty, null, doc, null);
                if (customXMLParts == null)
                {
                    return;
                }

                // Add part.
                customXMLPart = customXMLParts.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, customXMLParts, new Object[] { xml });
                // Add returns the new part, whose Id is then stored under name.
                if (customXMLPart == null)
                {
                    return;
                }

                // Get the id of custom xml part.
                string id = customXMLPart.GetType().InvokeMember("Id", System.Reflection.BindingFlags.GetProperty, null, customXMLPart, null).ToString();

                // Save id in document variable.
                Utils.SaveVariableToDocument(name, id);
            }
            catch (Exception ex)
            {
                // The name is attached to the exception's Data and the exception is rethrown with
                // its original stack.
                ex.Data.Add("AddCustomXMLPartToDocument", name);
                throw;
            }
            finally
            {
                if (doc != null)
                {
                    Utils.ReleaseComObject(doc);
                }

                doc = null;

                if (customXMLParts != null)
                {
                    Utils.ReleaseComObject(customXMLParts);
                }

                customXMLParts = null;

                if (customXMLPart != null)
                {
                    Utils.ReleaseComObject(customXMLPart);
                }

                customXMLPart = null;
            }
        }

        /// <summary>
        /// Looks up the Id stored under name, then returns that part's XML. It returns null before
        /// Word 12, or when the Id, document, collection or part is missing.
        /// GetVariableFromDocument swallows its own errors, so a failure there looks the same as no
        /// stored part.
        /// </summary>
        static public string GetCustomXMLPartFromDocument(string name)
        {
            if (AddinModule.CurrentInstance.HostMajorVersion < 12)
            {
                // Saving custom xml parts is supported only for Word 2007 and above.
                return null;
            }

            Word.Document doc = null;
            object customXMLParts = null;
            object customXMLPart = null;

            try
            {
                // Check id
                string id = Utils.GetVariableFromDocument(name);
                if( string.IsNullOrEmpty(id) )
                {
                    return null;
                }

                // Get the current document.
                doc = (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).WordApp.ActiveDocument;
                if (doc == null)
                {
                    return null;
                }
               
                // Get collection of custom xml parts.
                customXMLParts = doc.GetType().InvokeMember("CustomXMLParts", System.Reflection.BindingFlags.GetProperty, null, doc, null);
                if (customXMLParts == null)
                {
                    return null;
                }

                // Get the part
                customXMLPart = customXMLParts.GetType().InvokeMember("SelectByID", System.Reflection.BindingFlags.InvokeMethod, null, customXMLParts, new object[] { id });
                // SelectByID finds nothing when the variable still exists but its part has been
                // removed.
                if (customXMLPart == null)
                {
                    return null;
                }

                // Get xml
                string xml = customXMLPart.GetType().InvokeMember("XML", System.Reflection.BindingFlags.GetProperty, null, customXMLPart, null).ToString();
 
                return xml;
            }
            catch (Exception ex)
            {
                ex.Data.Add("GetCustomXMLPartFromDocument", name);
                throw;
            }
            finally
            {
                if (doc != null)
                {
                    Utils.ReleaseComObject(doc);
                }

                doc = null;

                if (customXMLParts != null)
                {
                    Utils.ReleaseComObject(customXMLParts);
                }

                customXMLParts = null;

                if (customXMLPart != null)
                {
                    Utils.ReleaseComObject(customXMLPart);
                }

                customXMLPart = null;
            }
        }

        /// <summary>
        /// Deletes the part whose Id is stored under name. The variable itself is left in place;
        /// AddCustomXMLPartToDocument deletes it separately.
        /// </summary>
        static public void DeleteCustomXMLPartFromDocument(string name)
        {
            if (AddinModule.CurrentInstance.HostMajorVersion < 12)
            {
                // Saving custom xml parts is supported only for Word 2007 and above.
                return;
            }

            Word.Document doc = null;
            object customXMLParts = null;
            object customXMLPart = null;

            try
            {
                // Check id
                string id = Utils.GetVariableFromDocument(name);
                if (string.IsNullOrEmpty(id))
                {
                    return;
                }

                // Get the current document.
                doc = (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).WordApp.ActiveDocument;
                if (doc == null)
                {
                    return;
                }

                // Get collection of custom xml parts.
                customXMLParts = doc.GetType().InvokeMember("CustomXMLParts", System.Reflection.BindingFlags.GetProperty, null, doc, null);
                if (customXMLParts == null)
                {
                    return;
                }

                // Get the part
                customXMLPart = customXMLParts.GetType().InvokeMember("SelectByID", System.Reflection.BindingFlags.InvokeMethod, null, customXMLParts, new object[] { id });
                if (customXMLPart == null)
                {
                    return;
                }

                // Delete
                customXMLPart.GetType().InvokeMember("Delete", System.Reflection.BindingFlags.InvokeMethod, null, customXMLPart, null);
            }
            catch (Exception ex)
            {
                ex.Data.Add("DeleteCustomXMLPartFromDocument", name);
                throw;
            }
            finally
            {
                if (doc != null)
                {
                    Utils.ReleaseComObject(doc);
                }

                doc = null;

                if (customXMLParts != null)
                {
                    Utils.ReleaseComObject(customXMLParts);
                }

                customXMLParts = null;

                if (customXMLPart != null)
                {
                    Utils.ReleaseComObject(customXMLPart);
                }

                customXMLPart = null;
            }
        }

        /// <summary>
        /// Unescapes the link and turns any double quotes into %22. It then wraps the whole link in
        /// quotes so the browser receives one argument even if it contains spaces. For example,
        /// "a%20b" becomes "\"a b\"". An empty or null link does nothing.
        /// </summary>
        public static void OpenHelp( string link )
        {
            try
            {
                if (string.IsNullOrEmpty(link))
                {
                    return;
                }

                string url = Uri.UnescapeDataString(link);

                url = string.Format("\"{0}\"", url.Replace("\"", "%22"));
                
                GoToAnchor(url);
            }
            catch ( Exception ex )
            {
                // The time in the key keeps it distinct from other keys already in Data.
                ex.Data.Add("OpenHelp " + DateTime.Now.ToString(ExceptionForm.TimeFormat), link);
                throw;
            }
        }

        /// <summary>
        /// Reads the default value of HKEY_CLASSES_ROOT\HTTP\shell\open\command. The key and its
        /// default value must both exist.
        /// </summary>
        public static string GetDefaultBrowserPath()
        {
            // set "HTTP\shell\open\command" key
            const string urlAssociation = @"HTTP\shell\open\command";

            using (Microsoft.Win32.RegistryKey userChoiceKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(urlAssociation, false))
            {
                // get default browser path
                var value = (string)userChoiceKey.GetValue(null);

                // trim value to remove -- argument "%1"; a path without quotes ends at the first space
                var browserPathValue = value.StartsWith("\"") ? value.Split('"')[1] : value.Split(' ')[0];

                return browserPathValue;
            }
        }

        public static void GoToAnchor(string url)
        {
            System.Diagnostics.Process Proc;
            Proc = new System.Diagnostics.Process();
            // Runs the browser directly with the URL as its argument line, so OpenHelp's quoting
            // reaches it unchanged.
            Proc.StartInfo.FileName = GetDefaultBrowserPath();
            Proc.StartInfo.Arguments = url;
            Proc.Start();
        }

        /// <summary>
        /// Only checks whether the Outlook.Application ProgID is registered; nothing is started.
        /// </summary>
        public static bool IsOutlookInstalled()
        {
            Type outlookType;
            try
            {
                outlookType = Type.GetTypeFromProgID("Outlook.Application");
            }
            catch (NotImplementedException)
            {
                // Mono has no COM activation and throws where Windows returns null for a ProgID
                // nobody registered: Outlook is not there either way.
                return false;
            }
            if (outlookType == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Releases a COM object; an object that is not one (the Word stand-in's under Mono) holds
        /// no COM reference, and Marshal.ReleaseComObject would throw for it.
        /// </summary>
        public static void ReleaseComObject(object o)
        {
            // ReleaseComObject lowers the wrapper's reference count. Callers must not use the
            // object after this call.
            if (Marshal.IsComObject(o))
                Marshal.ReleaseComObject(o);
        }
    }
    /// <summary>
    /// Deep copies an object by serializing it with BinaryFormatter into memory and reading it
    /// back. T must be serializable, and so must every object it refers to. A null source returns
    /// default(T), but only after the serializable check has passed.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <typeparam name="T">The type of object being copied.</typeparam>
        /// <param name="source">The object instance to copy.</param>
        /// <returns>The copied object.</returns>
        public static T Clone<T>(T source)
        {
            try
            {
                if (!typeof(T).IsSerializable)
                {
                    throw new ArgumentException("The type must be serializable.", "source");
                }

                // Don't serialize a null object, simply return the default for that object
                if (System.Object.ReferenceEquals(source, null))
                {
                    return default(T);
                }

                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                Stream stream = new MemoryStream();
                using (stream)
                {
                    formatter.Serialize(stream, source);
                    // The stream is rewound so Deserialize reads from the start of what was just
                    // written.
                    stream.Seek(0, SeekOrigin.Begin);
                    return (T)formatter.Deserialize(stream);
                }
            }
            catch
            {
                throw;
            }
        }
    }
    
    /// <summary>
    /// Field relation
    /// </summary>
    [ComVisible(false)]
    public class FieldRelation
    {
        /// <summary>
        /// Baseline wrapper that IsChanged compares against. It is set at construction and reset
        /// when IsChanged is set to false.
        /// </summary>
        private OfficeUtils.FieldWrapper _initialDataSourceFieldWrapper;
        private OfficeUtils.FieldWrapper _dataSourceFieldWrapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sydatiaField">sydatia field</param>
        /// <param name="dataSourceFieldWrapper">data source field</param>
        public FieldRelation(Settings.SydatiaField sydatiaField, OfficeUtils.FieldWrapper dataSourceFieldWrapper)
        {
            SydatiaField = sydatiaField;
            _dataSourceFieldWrapper = dataSourceFieldWrapper;
            _initialDataSourceFieldWrapper = dataSourceFieldWrapper;
        }

        /// <summary>
        /// Sydatia field
        /// </summary>
        public Settings.SydatiaField SydatiaField
        {
            get;
            set;
        }

        /// <summary>
        /// Date source field
        /// </summary>
        public OfficeUtils.FieldWrapper DataSourceFieldWrapper
        {
            get
            {
                return _dataSourceFieldWrapper;
            }
            set
            {
                _dataSourceFieldWrapper = value;
            }
        }

        /// <summary>
        /// Indicates that field was changed
        /// </summary>
        public bool IsChanged
        {
            get
            {
                // Compares the two with == as FieldWrapper defines it. Picking another wrapper
                // makes this true; picking the first one again makes it false.
                return !(_dataSourceFieldWrapper == _initialDataSourceFieldWrapper);
            }
            set
            {
                // Setting false accepts the current wrapper as the new baseline. Setting true has
                // no effect.
                if (value == false)
                {
                    _initialDataSourceFieldWrapper = _dataSourceFieldWrapper;
                }
            }
        }
    }
    /// <summary>
    /// In-memory log shared across the add-in. Each entry is one timestamped line, and the log
    /// keeps about the last MaxRecords lines.
    /// </summary>
    public static class Log
    {
        private static int MaxRecords = 100;
        private static StringBuilder log = new StringBuilder();
        
        /// <summary>
        /// Clear log
        /// </summary>
        public static void Clear()
        {
            log.Clear();
        }

        /// <summary>
        /// Get log text
        /// </summary>
        /// <returns>Log text</returns>
        public static string Text()
        {
            return log.ToString();
        }

        /// <summary>
        /// Add text to log
        /// </summary>
        /// <param name="text">Text</param>
        public static void Add(string text)
        {
            // Each entry is prefixed with month/day/year, 24-hour time and UTC offset, then ended
            // with Environment.NewLine.
            log.AppendLine(string.Format("{0:MM/dd/yy H:mm:ss zzz}: {1}", DateTime.Now, text));

            // Limit maximum records number.
            int records = log.ToString().Split('\n').Length - 1;

            if( records > MaxRecords )
            {
                // Removes the first line: its piece includes the "\r", and +1 covers the "\n".
                // Only one line goes per Add, so an entry whose text contains newlines can leave
                // the log above 100 lines.
                log.Remove(0, log.ToString().Split('\n').FirstOrDefault().Length + 1);
            }
        }

        /// <summary>
        /// Save and open log
        /// </summary>
        public static void Save()
        {
            // Asks for a file name and writes the whole log to it, overwriting any existing file.
            // It returns quietly on cancel or an empty name.
            System.Windows.Forms.SaveFileDialog sfd = null;
            StreamWriter sw = null;

            try
            {
                sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.FileName = "dalneBex-log-" + DateTime.Now.ToString("MM-dd-yy");
                sfd.DefaultExt = Path.GetExtension("txt");
                sfd.Filter = "Log files (*.txt)|*.txt";

                if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                if (string.IsNullOrEmpty(sfd.FileName))
                {
                    return;
                }            

                sw = new StreamWriter(sfd.FileName, false);
                sw.Write(log.ToString());
                sw.Flush();
                sw.Close();
                // sw is set to null after a normal close so the finally block closes it only when
                // writing failed part way.
                sw = null;
            }
            catch (Exception ex)
            {
                ex.Data.Add("Log.Save exception", ex.Message);
                throw;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
                if (sfd != null)
                {
                    sfd.Dispose();
                }
            }
        }

    }
}
