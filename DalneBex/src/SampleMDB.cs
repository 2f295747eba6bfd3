/*
 * Copies the sample database files embedded for the current language out of the assembly into a
 * folder under the user's documents folder. That folder's name is read from the MyData value of
 * the Office DataServices registry key for the host's version. StartUnpackThread does this once
 * per language: a language already listed in the settings is skipped. Otherwise a background
 * thread polls the registry until the name appears and then unpacks. UnpackResources records the
 * language and, by default, saves the settings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using DalneBex.Settings;

namespace DalneBex
{
	public static class SampleMDB
	{
    /// <summary>
    /// It is formatted with the language id and then lowercased, so "en" gives
    /// "dalnebex.resources.samplemdb.en.".
    /// </summary>
    static string resourcesPathFormat = "DalneBex.Resources.SampleMDB.{0}.";
    /// <summary>
    /// {0} takes the host major version, so 16 gives
    /// Software\Microsoft\Office\16.0\Common\DataServices.
    /// </summary>
    static string myDataSourcesRegistryKey = @"Software\Microsoft\Office\{0}.0\Common\DataServices";


    static string getMyDataSourcesFolderName()
    {
      // A missing key or MyData value gives null, which callers treat as the folder not being set
      // up yet.
      RegistryKey rk = Registry.CurrentUser.OpenSubKey(string.Format(myDataSourcesRegistryKey, AddinModule.CurrentInstance.HostMajorVersion));
      if (rk == null)
      {
        return null;
      }
      object rvo = rk.GetValue("MyData");
      rk.Close(); rk = null;
      if (rvo != null)
      {
        return rvo.ToString();
      }
      return null;
    }
    

    static string getResourcePath(string name, string stringBeforeName)
    {
      // The prefix was lowercased, so only its length is used. The rest keeps the resource's own
      // casing, so "DalneBex.Resources.SampleMDB.en.Sample.mdb" yields "Sample.mdb".
      string rel = name.Substring(stringBeforeName.Length);
      string folderName = getMyDataSourcesFolderName();
      if (string.IsNullOrEmpty(folderName))
      {
        return null;
      }
      string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), folderName);
      
      return Path.Combine(folderPath, rel);
    }

    /// <summary>
    /// Copies one embedded resource out in 1024-byte blocks; an existing file is never overwritten,
    /// and any failure is swallowed, its partly written file removed, so unpacking continues with
    /// the next resource.
    /// </summary>
    static void unpackResourceWithName(string name, string stringBeforeName)
    {
      Stream inStream = null;
      FileStream outStream = null;
      try
      {
        inStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);

        if (inStream == null)
        {
          return;
        }

        string path = getResourcePath(name, stringBeforeName);
        if (string.IsNullOrEmpty(path))
        {
          return;
        }
        if (File.Exists(path))
        {
          return;
        }

        outStream = File.Open(path, FileMode.Create);

        byte[] data = new byte[1024];
        int bytesRead = 0;

        inStream.Seek(0, SeekOrigin.Begin);
        // Each Write uses bytesRead, so a 2500-byte resource is written as 1024, 1024 and 452
        // bytes.
        while (inStream.Position < inStream.Length)
        {
          bytesRead = inStream.Read(data, 0, 1024);
          outStream.Write(data, 0, bytesRead);
        }
      }
      catch (Exception)
      {
        // A file left half written would never be written again, as an existing file is kept.
        if (outStream != null)
        {
          string partPath = outStream.Name;
          try { outStream.Close(); } catch (Exception) { }
          try { File.Delete(partPath); } catch (Exception) { }
          outStream = null;
        }
      }
      finally
      {
        if (outStream != null)
        {
          outStream.Flush();
          outStream.Close();
          outStream = null;
        }
        if (inStream != null)
        {
          inStream.Flush();
          inStream.Close();
          inStream = null;
        }
      }
    }

    public static void UnpackResources()
    {
      UnpackResources(true);
    }

    public static void UnpackResources(bool save)
    {
        Log.Add("UnpackResources begin");
        Trace.WriteLine("@@@ UnpackResources begin");
        string lngId = AddinModel.Instance.CurrentLngId.ToLower();
        string folderName = getMyDataSourcesFolderName();
        if (string.IsNullOrEmpty(folderName))
        {
            return;
        }
        // Returning here skips recording the language, so a later StartUnpackThread tries again.
        if (!Directory.Exists(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), folderName)))
        {
            return;
        }
      string rn = string.Format(resourcesPathFormat, AddinModel.Instance.CurrentLngId).ToLower();
      Assembly myAsm = Assembly.GetExecutingAssembly();
      string[] rns = myAsm.GetManifestResourceNames();
      foreach (string resourceName in rns)
      {
        if (resourceName.ToLower().StartsWith(rn))
        {
          unpackResourceWithName(resourceName, rn);
        }
      }
      // The language is recorded even when single resources failed, so StartUnpackThread will not
      // retry them.
      if (!AddinModel.Instance.Settings.UnpackedMDBLanguages.Contains(lngId))
      {
        AddinModel.Instance.Settings.UnpackedMDBLanguages.Add(lngId);
      }
      // Passing false leaves the settings save to the caller.
      if (save)
      {
        AddinModel.Instance.SettingsSave(string.Empty);
      }
      Trace.WriteLine("@@@ UnpackResources end");
        Log.Add("UnpackResources end");
    }


    public static void StartUnpackThread()
    {
        Log.Add("StartUnpackThread");
        string lngId = AddinModel.Instance.CurrentLngId.ToLower();

        if (AddinModel.Instance.Settings.UnpackedMDBLanguages.Contains(lngId))
        {
            return;
        }

        // The apartment state must be set before Start, because it cannot be changed once the
        // thread runs.
        Thread unpackingThread = new Thread(unpackThread);
        unpackingThread.SetApartmentState(ApartmentState.STA);
        // A thread still waiting for the folder ends with its host instead of keeping it running.
        unpackingThread.IsBackground = true;
        unpackingThread.Start();
    }
    private static void unpackThread()
    {
        string folderName;
        do
        {
            // Polling every 150 ms has no limit. A registered name whose directory does not exist
            // still ends the loop, and UnpackResources then returns without unpacking.
            Thread.Sleep(150);
            folderName = getMyDataSourcesFolderName();
        }
        while (string.IsNullOrEmpty(folderName));
        UnpackResources();
    }
    }

}
