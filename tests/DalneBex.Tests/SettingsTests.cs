/*
 * Checks that settings changes are saved to and read from disk: SettingsStartChanging begins a
 * change, SettingsSave writes it so that XmlSettings.Load reads the new values, and SettingsCancel
 * brings back the values saved before it. The other tests cover an unreadable contact cache, which
 * is cleared after one message, and CountryCodes.SaveToFile, which refuses to overwrite when told
 * not to.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalneBex.Localization;
using DalneBex.Settings;
using DalneBex.Tests.Helpers;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// Settings.xml: what the options save is what the next start reads, and a cancelled change
    /// leaves the saved values; the other files the add-in reads and writes beside it.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackAndCancelRestoresThem()
        {
            IAddinSettings settings = AddinModel.Instance.Settings;
            // A fresh MatchFields keeps the matches of other tests out of the values saved here.
            settings.MatchFields = new MatchFields(16);
            AddinModel.Instance.SettingsStartChanging();
            settings.ReturnAddressFontSize = 14;
            settings.SkipReturnAddress = true;
            settings.ValidatedAddressCaseMode = ValidatedAddressCaseMode.LowerCase;
            settings.ReturnAddress.StreetName = "Zwaluwenlaan";
            // A new proxy address on each run shows that the value checked after cancelling was
            // saved by this run.
            string proxy = "proxy-" + Guid.NewGuid().ToString("N") + ".example";
            settings.ProxySettings.HttpAddress = proxy;
            AddinModel.Instance.SettingsSave();

            // Load reads from disk, so these values prove what SettingsSave wrote, not what the
            // object still holds in memory.
            XmlSettings read = XmlSettings.Load();
            Assert.Equal(14, read.ReturnAddressFontSize);
            Assert.True(read.SkipReturnAddress);
            Assert.Equal(ValidatedAddressCaseMode.LowerCase, read.ValidatedAddressCaseMode);
            Assert.Equal("Zwaluwenlaan", read.ReturnAddress.StreetName);

            AddinModel.Instance.SettingsStartChanging();
            settings.ReturnAddressFontSize = 20;
            AddinModel.Instance.SettingsCancel();
            Assert.Equal(14, settings.ReturnAddressFontSize);
            Assert.Equal(proxy, settings.ProxySettings.HttpAddress);
        }

        [Fact]
        public void AContactCacheThatCannotBeReadIsClearedWithOneMessage()
        {
            string path = Path.Combine(Utils.AssemblyDirectory, "CachedContacts.xml");
            // The XML ends in the middle of an attribute, so it cannot be parsed.
            File.WriteAllText(path, "<Contacts><contactList name=");
            CachedContacts cache = null;
            Exception thrown;
            try
            {
                // Exactly one message box is expected, and after it is answered the cache is empty
                // and nothing was thrown.
                int answered = Desktop.RunAnswering(() => cache = CachedContacts.GetFromFile(), form =>
                {
                    // Mono's message box names no button.
                    form.Controls.OfType<Button>().First().Name = "buttonOK";
                    return "buttonOK";
                }, out thrown);

                Assert.Null(thrown);
                Assert.Equal(1, answered);
                Assert.Empty(cache.Contacts);
            }
            finally
            {
                // The unreadable file is deleted even when an assert fails, so a later test
                // reading CachedContacts.xml is not affected.
                File.Delete(path);
            }
        }

        [Fact]
        public void CountryCodesSavedWithoutOverwriteLeaveAnExistingFileAsItWas()
        {
            string path = Path.Combine(Path.GetTempPath(), "dalnebex-countries.xml");
            File.WriteAllText(path, "kept");
            // False means no overwrite: an existing file makes SaveToFile throw an IOException,
            // and its content stays "kept".
            Assert.Throws<IOException>(() => CountryCodes.GetTestData().SaveToFile(path, false));
            Assert.Equal("kept", File.ReadAllText(path));
        }
    }
}
