/*
 * Converts a web-service ErrorType, whose severity, code and component are plain strings, into a
 * ResultError with typed enum values, keeping the original strings as well. Translate is the only
 * public way to create one. It passes the error to a private constructor that maps each string
 * through a switch and throws InvalidEnumArgumentException for any value it does not recognise.
 * ComponentRefString and Text then turn the typed values into localised labels through
 * AddinModel.Instance, returning an empty string for cases that have no label.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using DalneBex.sydatiaWebservicesv11;

namespace DalneBex.WebService
{
    [Serializable]
    [ComVisible(false)]
    public class ResultError
    {
        public static ResultError Translate(ErrorType error)
        {
            return new ResultError(error);
        }

        /// <summary>
        /// Starts as a success for both severity and code; ComponentRef is left at its default.
        /// </summary>
        private ResultError()
        {
            Severity = ResultSeverity.Success;
            Code = ResultCode.Success;
        }

        private ResultError(ErrorType error)
        {
            if (error == null)
            {
                throw new ArgumentNullException("error");
            }

            // Keeps the service's raw strings alongside the mapped enum values.
            NativeSeverity = error.ErrorSeverity;
            NativeCode = error.ErrorCode;
            NativeComponentRef = error.ComponentRef;

            // Severity matching is case-sensitive, unlike the two switches below, so "Error" would
            // not match and would throw.
            switch (error.ErrorSeverity)
            {
                case "error":
                    Severity = ResultSeverity.Error;
                    break;
                case "warning":
                    Severity = ResultSeverity.Warning;
                    break;
                // Any other severity raises InvalidEnumArgumentException, so Translate fails
                // instead of returning a partly mapped result.
                default:
                    Severity = ResultSeverity.Unknown;
                    throw new InvalidEnumArgumentException(error.ErrorSeverity, 0, typeof(ResultSeverity));
            }

            // ToLower makes code matching case-insensitive, so "MISSING_FIELD" maps to
            // MissingField; a null ErrorCode throws NullReferenceException here.
            switch (error.ErrorCode.ToLower())
            {
                case "missing_field":
                    Code = ResultCode.MissingField;
                    break;
                case "field_not_recognized":
                    Code = ResultCode.FieldNotRecognized;
                    break;
                case "delivering_country_not_supported":
                    Code = ResultCode.DeliveringCountryNotSupported;
                    break;
                case "address_not_recognized":
                    Code = ResultCode.AddressNotRecognized;
                    break;
                case "anomaly_in_field":
                    Code = ResultCode.AnomalyInField;
                    break;
                case "multiple_matches":
                    Code = ResultCode.MultipleMatches;
                    break;
                case "suggestions_provided":
                    Code = ResultCode.SuggestionsProvided;
                    break;
                default:
                    Code = ResultCode.Unknown;
                    throw new InvalidEnumArgumentException(error.ErrorCode, 0, typeof(ResultCode));
            }

            // An empty string and "not_defined" both mean that no particular address field is
            // referenced.
            switch (error.ComponentRef.ToLower())
            {
                case "":
                case "not_defined":
                    ComponentRef = ResultComponentRef.Nothing;
                    break;
                case "streetname":
                    ComponentRef = ResultComponentRef.StreetName;
                    break;
                case "streetnumber":
                    ComponentRef = ResultComponentRef.StreetNumber;
                    break;
                case "boxnumber":
                    ComponentRef = ResultComponentRef.BoxNumber;
                    break;
                case "postalcode":
                    ComponentRef = ResultComponentRef.PostalCode;
                    break;
                case "municipalityname":
                    ComponentRef = ResultComponentRef.MunicipalityName;
                    break;
                case "unstructureddeliverypointlocation":
                    ComponentRef = ResultComponentRef.UnstructuredDeliveryPointLocation;
                    break;
                case "unstructuredpostalcodemunicipality":
                    ComponentRef = ResultComponentRef.UnstructuredPostalCodeMunicipality;
                    break;
                // Unrecognised component names throw as well.
                default:
                    Code = ResultCode.Unknown;
                    throw new InvalidEnumArgumentException(error.ComponentRef, 0, typeof(ResultComponentRef));
            }
        }

        public string NativeSeverity { get; set; }
        public string NativeCode { get; set; }
        public string NativeComponentRef { get; set; }

        public ResultSeverity Severity { get; set; }
        public ResultCode Code { get; set; }
        public ResultComponentRef ComponentRef { get; set; }

        /// <summary>
        /// Gives a localised field label only for the five structured fields; Nothing and both
        /// unstructured components return an empty string.
        /// </summary>
        public string ComponentRefString
        {
            get
            {
                switch (ComponentRef)
                {
                    case ResultComponentRef.StreetName:
                        return AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName");
                    case ResultComponentRef.StreetNumber:
                        return AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxHN");
                    case ResultComponentRef.PostalCode:
                        return AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPostalCode");
                    case ResultComponentRef.MunicipalityName:
                        return AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxMunicipality");
                    case ResultComponentRef.BoxNumber:
                        return AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxBox");
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gives a localised message only for MissingField, FieldNotRecognized and AnomalyInField;
        /// other codes, such as MultipleMatches, return an empty string that callers need to
        /// handle.
        /// </summary>
        public string Text()
        {
            switch (Code)
            {
                case ResultCode.MissingField:
                    return AddinModel.Instance.GetLocalizedText("ResultError.MissingField");
                case ResultCode.FieldNotRecognized:
                    return AddinModel.Instance.GetLocalizedText("ResultError.FieldNotRecognized");
                case ResultCode.AnomalyInField:
                    return AddinModel.Instance.GetLocalizedText("ResultError.AnomalyInField");
                default:
                    return string.Empty;
            }
        }
    }
}
