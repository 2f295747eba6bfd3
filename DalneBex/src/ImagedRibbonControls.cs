/*
 * Numbers the ribbon groups and buttons that carry images: groups take round values (100, 300,
 * 1000), each button follows its group's number, and the Mailing copies sit in the 1000 and 2000
 * ranges.
 */
namespace DalneBex
{
    internal enum ImagedRibbonControls
    {
        Unknown = 0,
        rgAddresses = 100,
        rbValidate = 101,
        rbInsert = 102,
        rbEnvelopes = 103,
        rbLabels = 104,
        rbValidateRecipientList = 201,

        rgHelp = 300,
        rbOptions = 301,
        rbHelp = 302,
        rbAbout = 303,
        
        rgSydatiaMailing = 1000,
        rbValidateMailing = 1001,
        rbInsertMailing = 1002,
        rbEnvelopesMailing = 1003,
        rbLabelsMailing = 1004,

        rbValidateRecipientListMailings = 2001
    }
}
