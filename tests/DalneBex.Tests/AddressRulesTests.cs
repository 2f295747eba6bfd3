/*
 * Tests the address model and the web-service layer directly, without Word. They cover validation,
 * the printed lines, case modes, country codes, serialization and change events. The extern alias
 * loads the GarviNor executable's own Address and FormattedAddress next to DalneBex's, so a test
 * can check that both format text alike and that GarviNor reads the XML DalneBex writes.
 * Structured builds a Belgian structured address with fixed name and organisation fields, varying
 * only street, number, box, postal code and municipality.
 */
extern alias GarviNorExe;
using System;
using System.Collections.Generic;
using System.Linq;
using DalneBex.Model;
using DalneBex.Settings;
using DalneBex.sydatiaWebservicesv11;
using DalneBex.Tests.Helpers;
using DalneBex.WebService;
using Xunit;
using GarviNorAddress = GarviNorExe::DalneBex.Model.Address;
using GarviNorFormattedAddress = GarviNorExe::DalneBex.Model.FormattedAddress;

namespace DalneBex.Tests
{
    /// <summary>
    /// The rules the address jobs rest on: validation through the web service, the lines an
    /// address prints as, its case modes and the country codes.
    /// </summary>
    public class AddressRulesTests
    {
        private static Address Structured(string street, string hn, string box, string postalCode, string municipality)
        {
            return new Address(AddressType.Structured, string.Empty, "Paul", "Verbeke", "sydatia", street, hn, box, string.Empty, postalCode, municipality, string.Empty, "BE");
        }

        [Fact]
        public void ValidationMarksAMatchAsSuccessAndAnAddressWithoutPostalCodeAsMissingField()
        {
            // Check100Addresses calls the address service, so it must be running.
            AddressServiceHost.Start();
            Address match = Structured("Zwaluwenlaan", "16", string.Empty, "1650", "Beersel");
            Address missing = Structured("Rue De La Loi", "16", string.Empty, string.Empty, "Bruxelles");

            // Both addresses go to the service in one call, which sets AddressStatus and
            // ValidatedAddress on each list item. The true result is asserted before those fields
            // are checked.
            Assert.True(WSGateway11.Check100Addresses(new List<Address> { match, missing }, null, null));

            Assert.Equal(ResultCode.Success, match.AddressStatus);
            Assert.Contains("1650 BEERSEL", match.ValidatedAddress.Text().ToUpperInvariant());
            // An address with no postal code still comes back with a validated address in which
            // the postal code is filled in, but its status is MissingField.
            Assert.Equal(ResultCode.MissingField, missing.AddressStatus);
            Assert.Contains("1000 BRUXELLES", missing.ValidatedAddress.Text().ToUpperInvariant());
        }

        [Fact]
        public void TheBoxPrefixFollowsTheLanguageOfThePostalCode()
        {
            // The box prefix depends on the postal code. 1000 gets the current language's prefix,
            // 9000 the Dutch one and 6200 the French one, each placed between the number and the
            // box.
            Assert.Equal("Rue 12 " + AddinModel.Instance.GetLocalizedText("Address.boxPrefix") + " 4", Structured("Rue", "12", "4", "1000", "Bruxelles").Line3);
            Assert.Equal("Rue 12 " + AddinModel.Instance.GetLocalizedText("Address.boxPrefix", "nl") + " 4", Structured("Rue", "12", "4", "9000", "Gent").Line3);
            Assert.Equal("Rue 12 " + AddinModel.Instance.GetLocalizedText("Address.boxPrefix", "fr") + " 4", Structured("Rue", "12", "4", "6200", "Châtelet").Line3);
        }

        [Fact]
        public void CaseModesChangeEachPartAroundApostrophesAndKeepTheNamesAsTyped()
        {
            // Capitalize upper-cases each part after a space or apostrophe and lowers the rest,
            // and the double space becomes one. None returns the text as given.
            Assert.Equal("Rue D'Argent", Address.ChangeTextCase("RUE  D'ARGENT", ValidatedAddressCaseMode.Capitalze));
            Assert.Equal("rue d'argent", Address.ChangeTextCase("RUE D'ARGENT", ValidatedAddressCaseMode.LowerCase));
            Assert.Equal("Rue d'argent", Address.ChangeTextCase("Rue d'argent", ValidatedAddressCaseMode.None));

            // Only the address lines change case. The first line, the name, keeps its casing even
            // though the address passed in holds the same name.
            FormattedAddress formatted = new FormattedAddress(new[] { "Paul Verbeke", "ZWALUWENLAAN 16", "1650 BEERSEL" });
            formatted.ChangeAddressCase(Structured("Zwaluwenlaan", "16", string.Empty, "1650", "Beersel"), ValidatedAddressCaseMode.Capitalze);
            Assert.Equal(new List<string> { "Paul Verbeke", "Zwaluwenlaan 16", "1650 Beersel" }, formatted.Lines);
        }

        [Fact]
        public void CountryCodesKnowEveryLanguagesNameAndTreatBlankAsBelgium()
        {
            // Country names in different languages map to their codes. Whitespace counts as
            // Belgium, and an unknown name gives NON-BE.
            Assert.Equal("BE", AddinModel.Instance.CountryCodes.GetCountryCode("belgique"));
            Assert.Equal("NL", AddinModel.Instance.CountryCodes.GetCountryCode("Nederland"));
            Assert.Equal("BE", AddinModel.Instance.CountryCodes.GetCountryCode(" "));
            Assert.Equal("NON-BE", AddinModel.Instance.CountryCodes.GetCountryCode("Atlantis"));
        }

        [Fact]
        public void FormattedTextPutsOneBreakBetweenTheNonBlankLines()
        {
            // The empty line and the whitespace-only last line are dropped, and
            // Environment.NewLine joins the three that remain, in both assemblies alike.
            string[] lines = { "Paul Verbeke", string.Empty, "Zwaluwenlaan 16", "1650 Beersel", " " };
            string text = string.Join(Environment.NewLine, "Paul Verbeke", "Zwaluwenlaan 16", "1650 Beersel");

            Assert.Equal(text, new FormattedAddress(lines).Text());
            Assert.Equal(text, new GarviNorFormattedAddress(lines).Text());
        }

        [Fact]
        public void AnAddressOfMoreThanSevenLinesFillsTheSevenTextLinesAndGarviNorReadsThemBack()
        {
            Address address = Structured("Zwaluwenlaan", "16", string.Empty, "1650", "Beersel");
            // Eight lines are set, one more than the seven text-line fields. TextLine7 must still
            // hold the seventh line, both here and after GarviNor parses the serialized XML.
            address.SetFormattedAddress(Enumerable.Range(1, 8).Select(i => "Line " + i).ToArray());

            Assert.Equal("Line 7", address.TextLine7.Value);
            GarviNorAddress read = GarviNorAddress.GetFromXMLString(address.GetSerializedXMLString());
            Assert.Equal("Line 7", read.TextLine7.Value);
        }

        [Fact]
        public void AServiceAnswerWithoutADeliveryServiceIndicatorGivesNoPoBox()
        {
            // The answer has an empty StructuredOtherDeliveryInformation, so there is no delivery
            // service indicator. Translate must then treat the address as a street address.
            ValidatedAddressType answer = new ValidatedAddressType
            {
                PostalAddress = new StructuredPostalAddressType
                {
                    StructuredOtherDeliveryInformation = new StructuredOtherDeliveryInformationComplexType(),
                    StructuredDeliveryPointLocation = new StructuredDeliveryPointLocationComplexType { StreetName = "Zwaluwenlaan", StreetNumber = "16" },
                    StructuredPostalCodeMunicipality = new StructuredPostalCodeMunicipalityComplexType { PostalCode = "1650", MunicipalityName = "Beersel" }
                }
            };

            Address validated = WebServiceModelUtils.Translate(Structured("Zwaluwenlaan", "16", string.Empty, "1650", "Beersel"), answer);

            Assert.False(validated.IsPoBox);
            Assert.Equal("Zwaluwenlaan 16", validated.Line3);
        }

        [Fact]
        public void ACloneOfAContactAddressPrintsTheSameLines()
        {
            // An unstructured address whose street line already includes the number and box. The
            // clone must print the same text and compare equal.
            Address contact = new Address(string.Empty, "Jean", "Dupont", string.Empty, "Avenue Brugmann 587 bte 2", string.Empty, "1180", "Uccle", string.Empty, string.Empty);
            contact.UnstructuredOrganisationIdentification = "sydatia";

            Address clone = contact.Clone();

            Assert.Equal(contact.Text(), clone.Text());
            Assert.True(clone.Equals(contact));
        }

        [Fact]
        public void FieldChangeSubscribersHearEachChange()
        {
            Address address = Structured("Zwaluwenlaan", "16", string.Empty, "1650", "Beersel");
            List<AddressField> heard = new List<AddressField>();
            address.OnAddressFieldChanged += (changed, field) => heard.Add(field);

            address.StreetName = "Kerkstraat";

            // The single assignment is preceded by an Init entry, so the handler hears Init and
            // then StreetName.
            Assert.Equal(new List<AddressField> { AddressField.Init, AddressField.StreetName }, heard);
        }

        [Fact]
        public void AnAddressStructIsEmptyOnlyWhileNothingIsFilledIn()
        {
            AddressStruct address = TestConsts.Address1;
            Assert.False(address.IsEmpty);

            // Calling Text leaves the address filled. Only Clear makes IsEmpty true.
            Assert.StartsWith("Dhr Pieter Peeters", address.Text());
            Assert.False(address.IsEmpty);

            address.Clear();
            Assert.True(address.IsEmpty);
        }
    }
}
