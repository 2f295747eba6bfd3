/*
 * Checks a remote XML manifest for a newer installer release, downloads that MSI in the background
 * and later starts it with msiexec. CheckForUpdates fetches the manifest through
 * PostRequestForUpdateInfo, picks the highest listed entry in getLastVersionInfo, and returns it
 * only when it beats the running version. Update then prepares a per-version folder under the
 * assembly's Updates directory, starts an asynchronous WebClient download and shows a progress
 * form. The completion handler either deletes a partial file or stores the info on the add-in
 * module as UpdateWhenQuit, which ReadyToUpdate reports. UpdateInProgress and webClient are shared
 * between Update and the callbacks, and RunMSI needs the MsiPath that only Update sets.
 */
using System;
using System.Net;
using System.Xml.Linq;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Deployment.Application;
using System.ComponentModel;
using DalneBex.Dialog;
using System.Text;
using AddinExpress.MSO;
using DalneBex.WebService;

namespace DalneBex.AutoUpdate
{
    /// <summary>
    /// One candidate release: the version string and base URL read from the manifest, plus the
    /// local file path and progress form that Update attaches before downloading.
    /// </summary>
    public class UpdateInfo
    {
        public string Version { get; set; }
        public string MsiUrl { get; set; }
        /// <summary>
        /// Filled in only by Update from GetMsiPath; the completion handler deletes this file on
        /// failure and RunMSI installs from it.
        /// </summary>
        public string MsiPath { get; set; }
        /// <summary>
        /// Set by Update and set back to null in onDownloadFileCompleted once the dialog has been
        /// closed.
        /// </summary>
        public ProgressFormUpdate ProgressDialog { get; set; }
        public UpdateInfo() { }
        public UpdateInfo(string version, string msiUrl){
            Version = version;
            MsiUrl = msiUrl;
        }        
    }
    public static class Updater
    {
        /// <summary>
        /// Must end with a slash, because infoFileUrl and GetMsiUrl(string) append to it without
        /// adding one.
        /// </summary>
        static string updatesUrl = "https://downloads.example/files/deployment/";
        static string infoFileName = "version_info.xml";
        static string msiFileName = "dalneBexSetup.msi";
        /// <summary>
        /// Client of the running download; onDownloadFileCompleted sets it back to null when the
        /// transfer ends.
        /// </summary>
        static WebClient webClient = null;

        /// <summary>
        /// Makes Update return early while a download runs; it becomes true just before the client
        /// is created and false on completion or on any exception in Update.
        /// </summary>
        public static bool UpdateInProgress = false;

        /// <summary>
        /// True once doDownloadComplete has stored a finished download as UpdateWhenQuit; if the
        /// current module is not an AddinModule the cast yields null and the property access
        /// throws.
        /// </summary>
        public static bool ReadyToUpdate { get { return ((AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).UpdateWhenQuit != null); } }

        #region common
        static string updatesDir{
            get{
                string path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                string assemblyPath = Path.GetDirectoryName(path);
                string updatesPath = Path.Combine(assemblyPath, "Updates");
                return updatesPath;
            }
        }

        static string infoFileUrl{
            get{
                return string.Format("{0}{1}", updatesUrl, infoFileName);
            }
        }

        static string GetMsiUrl(string version){
            return string.Format("{0}1033/{1}/{2}", updatesUrl, version, msiFileName);
        }

        /// <summary>
        /// Rooted at the installationUrl from the manifest, so that attribute must end with a slash
        /// for the 1033 segment to join correctly.
        /// </summary>
        public static string GetMsiUrl(UpdateInfo info)
        {
            return string.Format("{0}1033/{1}/{2}", info.MsiUrl, info.Version, msiFileName);
        }

        /// <summary>
        /// Mirrors the URL layout on disk as Updates\1033\&lt;version&gt;\dalneBexSetup.msi, one
        /// folder per version, which tryClearUpdatesFolder relies on to keep only the current one.
        /// </summary>
        public static string GetMsiPath(UpdateInfo info)
        {
            return Path.Combine(updatesDir, "1033", info.Version, msiFileName);
        }

        public static Version getCurrentVersion() {
            // Under ClickOnce deployment the deployment version is reported, otherwise the
            // assembly version, so CheckForUpdates compares against whichever the install actually
            // carries.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                return ApplicationDeployment.CurrentDeployment.CurrentVersion;
            }
            else{
                return Assembly.GetExecutingAssembly().GetName().Version;    
            }           
        }

        /// <summary>
        /// Compares numerically per component, so "1.10.0" beats "1.9.5" although it sorts lower as
        /// text; equal versions give false, and a string that is not a version throws.
        /// </summary>
        private static bool isGreaterVersion(string v1, string v2){
            Version version1 = new Version(v1);
            Version version2 = new Version(v2);

            if (version1.CompareTo(version2) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the entry with the highest name among version elements that also carry
        /// installationUrl; for names 1.2, 1.10, 1.3 the result is 1.10. An unparsable name or bad
        /// XML throws into the empty catch, ending the scan with whatever was chosen so far, or
        /// null.
        /// </summary>
        private static UpdateInfo getLastVersionInfo(string xml){
            UpdateInfo updateInfo = null;
            
            StringReader stringReader = null;

            try
            {
                stringReader = new StringReader(xml);
                XDocument doc = XDocument.Load(stringReader);
                if (doc != null)
                {
                    var versionNodes = doc.Descendants("version");
                    foreach (var versionNode in versionNodes)
                    {
                        var nameAttribute = versionNode.Attribute("name");
                        if (nameAttribute != null)
                        {
                            string version = nameAttribute.Value;
                            // The first named element seeds the result; later ones replace it only
                            // when strictly greater, and an element without installationUrl never
                            // replaces it.
                            if ((updateInfo == null) || (isGreaterVersion(version, updateInfo.Version)))
                            {
                                var urlAttribute = versionNode.Attribute("installationUrl");

                                if (urlAttribute != null)
                                {
                                    string msiUrl = urlAttribute.Value;

                                    updateInfo = new UpdateInfo(version, msiUrl);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            finally{
                if (stringReader != null){
                    stringReader.Close();
                }
                stringReader = null;
            }
            
            return updateInfo;
        }
        #endregion

        #region Download and Update
        /// <summary>
        /// Runs on each progress event; UserState is the UpdateInfo passed to DownloadFileAsync.
        /// Bytes are shown as MB with two decimals, so 1572864 received shows as 1.50.
        /// </summary>
        static void onDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e){
            UpdateInfo updateInfo = (UpdateInfo)e.UserState;

            updateInfo.ProgressDialog.lblHint.Text = string.Format("{0:F2} of {1:F2} MB", (Convert.ToDouble(e.BytesReceived) / 1024D / 1024D), (Convert.ToDouble(e.TotalBytesToReceive) / 1024D / 1024D));

            // The localized title is a format string whose {0} receives "(42%)" here and an empty
            // string when Update creates the form.
            updateInfo.ProgressDialog.Text = string.Format(AddinModel.Instance.GetLocalizedText("ProgressFormUpdate.Title"), string.Format("({0}%)", e.ProgressPercentage));

            updateInfo.ProgressDialog.SetProgressValue(e.ProgressPercentage, 100);
        }

        /// <summary>
        /// Runs once when the download ends, whether cancelled, failed or complete.
        /// UpdateInProgress and webClient are reset first so a later Update can start, and the
        /// partial file is removed on cancellation or error.
        /// </summary>
        static void onDownloadFileCompleted(object sender, AsyncCompletedEventArgs e){
            Log.Add("Updater.onDownloadFileCompleted begin");
            UpdateInfo info = null;
            try
            {
                UpdateInProgress = false;
                info = (UpdateInfo)e.UserState;

                info.ProgressDialog.CloseDialog();
                info.ProgressDialog = null;

                // Processes pending window messages after closing the form, before the ready
                // message box opens.
                Application.DoEvents();

                webClient = null;

                if (e.Cancelled)
                {
                    Log.Add("  onDownloadFileCompleted cancelled");
                    if (File.Exists(info.MsiPath)) { File.Delete(info.MsiPath); }
                    return;
                }

                if (e.Error != null)
                {
                    if (File.Exists(info.MsiPath)) { File.Delete(info.MsiPath); }
                    Log.Add("  onDownloadFileCompleted error: " + e.Error.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Add("  onDownloadFileCompleted exception = " + ex.Message);
                return;
            }
            finally{
                Log.Add("Updater.onDownloadFileCompleted end");
            }
            // Reached only when the try ran to its end: no cancellation, no error and no
            // exception; the finally has already logged by then.
            doDownloadComplete(info);
        }

        /// <summary>
        /// Shows the ready message first and only afterwards stores info as UpdateWhenQuit, which
        /// makes ReadyToUpdate true; if showing the message throws, nothing is stored. checkedValue
        /// comes back through ref and is only logged.
        /// </summary>
        private static void doDownloadComplete(UpdateInfo info){
            Log.Add("Updater.doDownloadComplete begin");
            try
            {
                bool checkedValue = true;
                Log.Add(" doDownloadComplete show update is ready message.");
                MessageBoxForm.Show(null, AddinModel.Instance.GetLocalizedText("ProgressFormUpdate.Ready"), AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"), MessageBoxButtons.OK, MessageBoxIcon.None, true, null, ref checkedValue, true, MessageBoxForm.CloseButtonVisibility.Visible);
                (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).UpdateWhenQuit = info;
                Log.Add("  doDownloadComplete checkedValue = " + checkedValue.ToString());
            }
            catch (Exception ex)
            {
                Log.Add("  doDownloadComplete exception = " + ex.Message);
            }
            finally
            {
                Log.Add("Updater.doDownloadComplete end");
            }            
        }
   
        /// <summary>
        /// Deletes every folder under Updates\1033 except the one holding info.MsiPath; paths are
        /// compared as exact strings, so a differently cased path counts as another folder. The
        /// first failure is logged and ends the loop, leaving the remaining folders in place.
        /// </summary>
        private static void tryClearUpdatesFolder(UpdateInfo info){
            Log.Add("Updater.tryClearUpdatesFolder begin");
            try{
                string clearDir = Path.Combine(updatesDir, "1033");
                Log.Add("  tryClearUpdatesFolder clearDir = " + clearDir);
                string[] dirs = Directory.GetDirectories(clearDir);
                foreach (string dir in dirs){
                    if (String.Compare(dir, Path.GetDirectoryName(info.MsiPath)) != 0){
                        Log.Add("    tryClearUpdatesFolder remove subdir = " + dir);
                        Directory.Delete(dir, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Add("  tryClearUpdatesFolder exception = " + ex.Message);
            }
            finally
            {
                Log.Add("Updater.tryClearUpdatesFolder end");
            }
        }

        #endregion

        #region HTTP REQUEST
        /// <summary>
        /// A Content-Length of zero returns empty text; an unknown length (-1) still reads the
        /// body. Text is decoded with the declared charset or UTF-8, and any failure is logged and
        /// returns the empty string.
        /// </summary>
        static string getResponseRawString(HttpWebResponse response){
            Log.Add("Updater.getResponseRawString begin");
            string responseResult = string.Empty;
            try
            {
                Log.Add("getResponseRawString response.ContentLength = " + response.ContentLength);
                if (response.ContentLength == 0)
                {
                    return string.Empty;
                }
                Log.Add("  getResponseRawString response.GetResponseStream");
                System.IO.Stream Answer = response.GetResponseStream();
                System.IO.StreamReader _Answer = new StreamReader(Answer, string.IsNullOrEmpty(response.CharacterSet) ? Encoding.UTF8 : Encoding.GetEncoding(response.CharacterSet));
                responseResult = _Answer.ReadToEnd();
                _Answer.Close();
                Answer.Flush();
                Answer.Close();
            }
            catch (Exception ex)
            {
                Log.Add("  getResponseRawString exception = " + ex.Message);
            }
            finally
            {
                Log.Add("  getResponseRawString responseResult = " + responseResult);
                Log.Add("Updater.getResponseRawString end");
            }
            return responseResult;
        }

        /// <summary>
        /// Sends the default GET for the manifest with caching disabled, the user's default
        /// credentials and the configured proxy, returning the body, or null for a non-OK status or
        /// any failure.
        /// </summary>
        public static string PostRequestForUpdateInfo(){
            Log.Add("Updater.PostRequestForUpdateInfo begin");
            HttpWebRequest request = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(infoFileUrl);
                request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                request.UseDefaultCredentials = true;
                request.Proxy = WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, infoFileUrl);
                request.ContentLength = 0;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        Log.Add("  PostRequestForUpdateInfo response.StatusCode != HttpStatusCode.OK");
                        Log.Add("  PostRequestForUpdateInfo StatusDescription = " + response.StatusDescription);
                        return null;
                    }
                    return getResponseRawString(response);
                }
            }
            catch (WebException webEx)
            {
                Log.Add("  PostRequestForUpdateInfo webException = " + webEx.Message);
                // On a 407 reply the proxy authentication dialog is shown, and when it returns
                // true the whole request is made again by recursion, once per confirmed dialog.
                using (webEx.Response)
                {
                    if ((webEx.Response != null) && (webEx.Response is HttpWebResponse))
                    {
                        if ((webEx.Response as HttpWebResponse).StatusCode == HttpStatusCode.ProxyAuthenticationRequired) { 
                            Log.Add(" PostRequestForUpdateInfo Response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired");
                            if (WSGateway11.ShowAuthentificationDialog(request.Proxy.GetProxy((webEx.Response as HttpWebResponse).ResponseUri).ToString())) {
                                return PostRequestForUpdateInfo();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Add("  PostRequestForUpdateInfo exception = " + ex.Message);
            }
            finally
            {
                Log.Add("Updater.PostRequestForUpdateInfo end");
            }
            return null;
        }
        #endregion

        #region pub
     
        public static UpdateInfo CheckForUpdates(){
            Log.Add("Updater.CheckForUpdates begin");
            
            try
            {
                string xml = PostRequestForUpdateInfo();
                if (string.IsNullOrEmpty(xml)) {
                    return null;
                }

                UpdateInfo lastVersionInfo = getLastVersionInfo(xml);
                if (lastVersionInfo == null)
                {
                    Log.Add(" CheckForUpdates lastVersionInfo == null");
                    return null;
                }
                Log.Add(" CheckForUpdates lastVersionInfo = " + lastVersionInfo.Version);

                Version currentVersion = getCurrentVersion();
                Log.Add(" CheckForUpdates currentVersion = " + currentVersion.ToString());
                
                if (isGreaterVersion(lastVersionInfo.Version, currentVersion.ToString())){
                    Log.Add(" CheckForUpdates isGreaterVersion() = true");
                    return lastVersionInfo;
                }
            }
            catch (Exception ex)
            {
                Log.Add("  CheckForUpdates exception = " + ex.Message);
            }
            finally
            {
                Log.Add("Updater.CheckForUpdates end");
            }
            
            return null;
        }

        /// <summary>
        /// Starts the installer download unless one is already running; only https URLs are
        /// accepted. The target folder is created, older version folders are cleared and any
        /// earlier file is removed before the progress form and client are set up.
        /// </summary>
        public static void Update(UpdateInfo info){
            Log.Add("Updater.Update begin");
            try
            {
                if (UpdateInProgress) { return; }
                string msiUrl = GetMsiUrl(info);
                // The installer runs as the user, so it is fetched only where https authenticates its server.
                if (new Uri(msiUrl).Scheme != Uri.UriSchemeHttps)
                {
                    Log.Add("  Update refused, the url is not https = " + msiUrl);
                    return;
                }
                string msiFilePath = GetMsiPath(info);
                // Set before the download starts, because the completion handler and RunMSI both
                // read it.
                info.MsiPath = msiFilePath;

                Log.Add("  Update url = " + msiUrl);
                Log.Add("  Update MsiPath = " + info.MsiPath);

                if (!Directory.Exists(Path.GetDirectoryName(info.MsiPath)))
                {
                    Log.Add("  Update CreateDirectory = " + info.MsiPath);
                    Directory.CreateDirectory(Path.GetDirectoryName(info.MsiPath));
                }

                // Runs after the target folder exists, so the 1033 folder is there to list and the
                // current version folder is kept.
                tryClearUpdatesFolder(info);

                if (File.Exists(info.MsiPath))
                {
                    Log.Add("  Update remove file = " + info.MsiPath);
                   File.Delete(info.MsiPath);

                }

                Log.Add("  Update create progressForm");
                ProgressFormUpdate progressForm = new ProgressFormUpdate(string.Format(AddinModel.Instance.GetLocalizedText("ProgressFormUpdate.Title"), ""));
                info.ProgressDialog = progressForm;
                UpdateInProgress = true;

                Log.Add("  Update create webClient");
                webClient = new WebClient();                
                webClient.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                webClient.Proxy = WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, msiUrl);
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(onDownloadProgressChanged);
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(onDownloadFileCompleted);
                Log.Add("  Update start download async");
                // DownloadFileAsync returns at once; info is the user token through which both
                // callbacks reach this same UpdateInfo.
                webClient.DownloadFileAsync(new Uri(msiUrl), info.MsiPath, info);

                try
                {
                    // The form receives the client once the transfer has started.
                    progressForm.Client = webClient;
                    progressForm.Show();
                }
                catch (Exception ex)
                {
                    UpdateInProgress = false;
                    Log.Add("  Update exception" + ex.Message);
                }
            } 
            catch (Exception ex)
            {
                Log.Add("  Update exception = " + ex.Message);
                UpdateInProgress = false;
            }
            finally
            {
                Log.Add("Updater.Update end");
            }
        }
       
        /// <summary>
        /// Starts msiexec with /i and the quoted path, for example /i
        /// "C:\App\Updates\1033\2.1\dalneBexSetup.msi", and returns without waiting; a start
        /// failure is only logged.
        /// </summary>
        public static void RunMSI(UpdateInfo info){
            Log.Add("Updater.RunMSI begin");
            try
            {
                Process msiProcess = new Process();
                msiProcess.StartInfo.FileName = "msiexec.exe";
                msiProcess.StartInfo.Arguments = string.Format("/i \"{0}\"", info.MsiPath);
                msiProcess.StartInfo.CreateNoWindow = true;
                msiProcess.Start();
            }
            catch (Exception ex)
            {
                Log.Add(" RunMSI exception = " + ex.Message);
            }
            finally
            {
                Log.Add("Updater.RunMSI end");
            }
        }
#endregion
    }
}
