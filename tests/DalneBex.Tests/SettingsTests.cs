using DalneBex.Settings;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// Settings.xml: what the options save is what the next start reads, and a cancelled change
    /// leaves the saved values.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackAndCancelRestoresThem()
        {
            IAddinSettings settings = AddinModel.Instance.Settings;
            settings.MatchFields = new MatchFields(16);
            AddinModel.Instance.SettingsStartChanging();
            settings.ReturnAddressFontSize = 14;
            settings.SkipReturnAddress = true;
            settings.ValidatedAddressCaseMode = ValidatedAddressCaseMode.LowerCase;
            settings.ReturnAddress.StreetName = "Zwaluwenlaan";
            AddinModel.Instance.SettingsSave();

            XmlSettings read = XmlSettings.Load();
            Assert.Equal(14, read.ReturnAddressFontSize);
            Assert.True(read.SkipReturnAddress);
            Assert.Equal(ValidatedAddressCaseMode.LowerCase, read.ValidatedAddressCaseMode);
            Assert.Equal("Zwaluwenlaan", read.ReturnAddress.StreetName);

            AddinModel.Instance.SettingsStartChanging();
            settings.ReturnAddressFontSize = 20;
            AddinModel.Instance.SettingsCancel();
            Assert.Equal(14, settings.ReturnAddressFontSize);
        }
    }
}
