/*
 * Turns a web service ValidatedAddressResultType into a RequestResult holding translated errors,
 * the detected input language and validated addresses, and pairs a format result with such a
 * validation result. RequestResult is built only through Translate, because its constructor is
 * private. The constructor fills Errors first and ValidatedAddresses second, and both always end
 * up as non-null lists. HasError, ErrorCodes and AddresNotRecognized are all derived from Errors
 * on each read.
 */
using System;
using System.Collections.Generic;
using DalneBex.Model;
using DalneBex.Localization;

namespace DalneBex.WebService
{
    [Serializable]
    internal class RequestResult
    {
        /// <summary>
        /// The catch rethrows with a bare throw, so callers see the constructor's exception with
        /// its original stack trace.
        /// </summary>
        public static RequestResult Translate(DalneBex.Model.Address checkedAddress, DalneBex.sydatiaWebservicesv11.ValidatedAddressResultType validatedAddressResultType)
        {
                try
                {
                    return new RequestResult(checkedAddress, validatedAddressResultType);
                }
                catch (Exception)
                {
                    throw;
                }
        }

        #region (ctor)

        private RequestResult(DalneBex.Model.Address checkedAddress, DalneBex.sydatiaWebservicesv11.ValidatedAddressResultType validatedAddressResultType)
        {
                try
                {
                    #region *** Errors

                    // The list is created even when the response has no errors, so HasError,
                    // ErrorCodes and AddresNotRecognized can read Count without a null check.
                    Errors = new List<ResultError>();
                    if (validatedAddressResultType.Error != null)
                    {
                        foreach (var error in validatedAddressResultType.Error)
                        {
                            var resultError = ResultError.Translate(error);
                            Errors.Add(resultError);
                        }
                    }

                    // When the response reports no language, the property keeps its default of
                    // null.
                    if (validatedAddressResultType.DetectedInputAddressLanguage != null)
                    {
                        DetectedInputAddressLanguage = validatedAddressResultType.DetectedInputAddressLanguage;
                    }

                    #endregion *** Errors

                    #region *** Validated Addresses

                    ValidatedAddresses = new List<DalneBex.Model.Address>();
                    if (validatedAddressResultType.ValidatedAddressList != null)
                    {
                        foreach (var validatedAddressType in validatedAddressResultType.ValidatedAddressList)
                        {
                            // Only entries with a structured delivery point location are
                            // translated; all other entries are skipped without any error being
                            // recorded.
                            if (validatedAddressType.PostalAddress.StructuredDeliveryPointLocation != null)
                            {
                                // Each kept entry is translated together with the originally
                                // checked address and the MaileeAndAddressee value shared by the
                                // whole result.
                                ValidatedAddresses.Add(WebServiceModelUtils.Translate(checkedAddress, validatedAddressType, validatedAddressResultType.MaileeAndAddressee));
                            }
                        }
                    }

                    #endregion *** Validated Addresses

                }
                catch (Exception)
                {
                    throw;
                }
        }
        #endregion (ctor)

        #region properties
        public List<ResultError> Errors { get; set; }

        public List<DalneBex.Model.Address> ValidatedAddresses { get; set; }

        public bool HasError
        {
            get { return Errors.Count > 0; }
        }

        public string DetectedInputAddressLanguage { get; set; }

        public string ErrorCodes
        {
            get
            {
                // With no errors, the result is an empty string rather than null.
                if (!HasError) return String.Empty;
                string e = string.Empty;
                // Each error becomes "Code Severity 'ComponentRef'", and lines are joined by
                // Environment.NewLine; for example, two errors give two lines with no trailing
                // newline.
                for (int i = 0; i < Errors.Count; i++)
                {
                    if (i == 0)
                        e = string.Format("{0} {1} '{2}'",
                                          Errors[i].Code.ToString(), Errors[i].Severity,
                                          Errors[i].ComponentRef);
                    else
                        e += Environment.NewLine + string.Format("{0} {1} '{2}'", Errors[i].Code, Errors[i].Severity,
                                                                 Errors[i].ComponentRef);
                }

                return e;
            }
        }
        public bool AddresNotRecognized
        {
            get {
                if (!HasError) return false;

                // Returns true at the first error whose code is AddressNotRecognized or
                // FieldNotRecognized; errors with other codes do not count.
                for (int i = 0; i < Errors.Count; i++)
                {
                    if (Errors[i].Code.Equals(ResultCode.AddressNotRecognized))
                        return true;
                    if (Errors[i].Code.Equals(ResultCode.FieldNotRecognized))
                        return true;
                }
                return false;
            }
        }

        #endregion


    }

    [Serializable]
    internal class FormatAndValidateResult
    {
        #region (ctor)

        /// <summary>
        /// Both results are stored as the references passed in, without null checks.
        /// </summary>
        public FormatAndValidateResult(FormatResult formatResult, RequestResult validateResult)
        {
            this.formatResult = formatResult;
            this.validateResult = validateResult;
        }
        #endregion (ctor)

        #region fields
        internal FormatResult formatResult;

        internal RequestResult validateResult;
        #endregion
    }
}
