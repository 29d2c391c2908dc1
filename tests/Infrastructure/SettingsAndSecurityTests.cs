/*
 * Checks the Encryption round trips, the base64 helpers, XML schema validation (also on two
 * threads at once) and values read from the host's configuration: app settings, messages, regular
 * expressions, a date format and key-value pairs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using Infrastructure.AppSettings;
using Infrastructure.Helpers;
using Infrastructure.Security;
using Infrastructure.Validation;
using Xunit;

namespace Tests.Infrastructure
{
    public class SettingsAndSecurityTests
    {
        [Fact]
        public void EncryptionRoundTripsInEachForm()
        {
            const string secret = "Fleet 42 | jo@example.com";

            // Encrypt must change the text, and Decrypt must restore it exactly, including '|',
            // '@' and spaces.
            Assert.NotEqual(secret, Encryption.Encrypt(secret));
            Assert.Equal(secret, Encryption.Decrypt(Encryption.Encrypt(secret)));
            // EncryptHex output may contain only uppercase hex digits and spaces.
            Assert.Matches("^[0-9A-F ]+$", Encryption.EncryptHex(secret));
            Assert.Equal(secret, Encryption.DecryptHex(Encryption.EncryptHex(secret), null));
            // The VB6 pair takes the same number on both sides; the round trip is checked with 7.
            Assert.Equal(secret, Encryption.Decode_VB6(Encryption.Encode_VB6(secret, 7), 7));
            // Null input gives empty text rather than an exception.
            Assert.Equal(string.Empty, Encryption.Encrypt(null));
        }

        [Fact]
        public void VB6EncodingRoundTripsLongAndAccentedText()
        {
            // Ten repeats give 210 characters, each repeat with a non-ASCII 'ä'.
            string text = string.Concat(Enumerable.Repeat("Fleet 42 | Kia ora ä ", 10));

            Assert.Equal(text, Encryption.Decode_VB6(Encryption.Encode_VB6(text, 7), 7));
        }

        [Fact]
        public void EncryptHexRefusesTextItsTwoDigitGroupsCannotCarry()
        {
            // 'ā' is U+0101, beyond what two hex digits hold, so the text is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Encryption.EncryptHex("Mātene"));
        }

        [Fact]
        public void Base64RoundTripsAndMangledTextIsRepaired()
        {
            Assert.Equal("Kia ora ä", ConversionHelper.Base64Decode(ConversionHelper.Base64Encode("Kia ora ä")));
            // Byte 255 checks that the top of the byte range survives the round trip.
            Assert.Equal(new byte[] { 1, 2, 255 }, ConversionHelper.FromBase64String(ConversionHelper.ToBase64String(new byte[] { 1, 2, 255 })));
            // "w6Q+eA==" is "ä>x"; a query string turns its '+' into a space, and the padding is lost.
            Assert.Equal("ä>x", Encoding.UTF8.GetString(ConversionHelper.DecodeBase64(" w6Q eA ")));
        }

        [Fact]
        public void XmlIsValidatedAgainstItsSchema()
        {
            const string xsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='job'><xs:complexType>" +
                               "<xs:attribute name='id' type='xs:int' use='required'/></xs:complexType></xs:element></xs:schema>";
            string xsdFile = Path.GetTempFileName();
            File.WriteAllText(xsdFile, xsd);
            var validator = new XMLValidator();
            string errors;

            // Validate takes a compiled schema and returns only true or false.
            Assert.True(validator.Validate("<job id='7'/>", XmlSchema.Read(new StringReader(xsd), null)));
            Assert.False(validator.Validate("<job id='seven'/>", XmlSchema.Read(new StringReader(xsd), null)));
            // ValidateXMLString reads the schema from a file path and reports errors through the
            // out text.
            Assert.True(validator.ValidateXMLString("<job id='7'/>", "", xsdFile, out errors));
            Assert.False(validator.ValidateXMLString("<job/>", "", xsdFile, out errors));
            Assert.Contains("LineNumber: 1", errors);
        }

        [Fact]
        public void ValidationsOnTwoThreadsKeepTheirOwnResult()
        {
            const string xsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='job'/></xs:schema>";
            // Each call creates its own validator and schema, and 300 calls on each thread overlap
            // with the other thread's calls.
            Func<string, bool> validate = xml => new XMLValidator().Validate(xml, XmlSchema.Read(new StringReader(xsd), null));

            var invalid = System.Threading.Tasks.Task.Run(() => Enumerable.Range(0, 300).Count(i => validate("<leg/>")));
            int validRejected = Enumerable.Range(0, 300).Count(i => !validate("<job/>"));

            // Both counts must be zero: no valid document rejected on this thread and no invalid
            // one accepted on the other.
            Assert.Equal((0, 0), (validRejected, invalid.Result));
        }

        [Fact]
        public void SettingsComeFromTheHostsConfiguration()
        {
            // The setting's ToString is its group and name joined by an underscore.
            Assert.Equal("AppConfig_SuperUser", AppSettings.AppConfig.SuperUser.ToString());
            Assert.Equal("admin", AppSettings.GetConfig(AppSettings.AppConfig.SuperUser.Key));
            Assert.Equal("3", AppSettings.GetConfig(AppPara.MapApiOverQueryRetryTimes, true));
            // A missing key gives null by default; true turns that into empty text.
            Assert.Null(AppSettings.GetConfig("GoogleApiKey"));
            Assert.Equal(string.Empty, AppSettings.GetConfig("GoogleApiKey", true));
            // The message starts with the setting type and name joined by '_'.
            Assert.Equal("GridSettings_Jobs has not been configured for the app instance!", new ProfileAppSetting(AppSettings.enProfileSettingsType.GridSettings, "Jobs").ConfigRequiredMessage);
            Assert.Equal("Web_API user[42] has no web access granted.", AppMsg.UserService.LocaliseUser.NoWebAccessMessage(enApp.Web_API, 42));
            Assert.Matches(RegExValidationStrings.DallerelInternalLeg, "Leg 1234-1-2");
            Assert.Matches(RegExValidationStrings.VIN_Exact, "JTDKB20U093123456");
        }

        [Fact]
        public void AustralianShortDateIsDayFirst()
        {
            // Day, then month, then a two-digit year, each part zero-padded.
            Assert.Equal("05/03/24", new DateTime(2024, 3, 5).ToString(AppPara.DateFormat_AU_Short, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ConfigPairValueMatchesExactlyOrByContainedKey()
        {
            // Pairs split on ';' and key from value on '|'. With true the key must match whole,
            // ignoring case ('b' finds 'B'), and 'bad' without '|' does not stop the search.
            Assert.Equal("2", AppSettings.GetConfigPairValue("a|1;B|2;bad", "b", true));
            // With true a key only contained in 'xab' does not count; with false 'xab' yields 2.
            Assert.Equal("", AppSettings.GetConfigPairValue("a|1;b|2", "xab", true));
            Assert.Equal("2", AppSettings.GetConfigPairValue("a|1;b|2", "xab", false));
            // A null pair list gives empty text.
            Assert.Equal("", AppSettings.GetConfigPairValue(null, "a", false));
        }
    }
}
