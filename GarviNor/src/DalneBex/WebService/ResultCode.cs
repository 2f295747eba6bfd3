using System;
using System.Runtime.InteropServices;

namespace DalneBex.WebService
{
    [Serializable]
    public enum ResultCode
    {
        /// <summary>
        /// Unknown is 0, so an unset value reads as Unknown rather than Success.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The numbers are explicit and fixed, so a stored or exchanged code keeps its meaning even
        /// if members are reordered.
        /// </summary>
        Success = 1,
        /// <summary>
        /// The suggested mail from File \ Send To, Email and To will be apply for the address selected by the end user and the address will be integrated in the body of the email.
        /// </summary>
        DeliveringCountryNotSupported = 2,
        /// <summary>
        /// The suggested mail from File \ Send To, Email and To will be apply for the address selected by the end user and the address will be integrated in the body of the email.
        /// </summary>
        AddressNotRecognized = 3,
        /// <summary>
        /// Not applicable
        /// </summary>
        FieldNotRecognized = 4,
        /// <summary>
        /// Not applicable
        /// </summary>
        MissingField = 5,
        /// <summary>
        /// Not applicable
        /// </summary>
        AnomalyInField = 6,
        /// <summary>
        /// In case of MultipleMatches, no suggestions can be provided by the Web Service, the validation result can’t be applied in the email.
        /// </summary>
        MultipleMatches = 7,
        SuggestionsProvided = 8
    }
}
