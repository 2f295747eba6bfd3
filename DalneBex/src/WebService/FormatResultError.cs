using System.ComponentModel;
using System;
using System.Xml.Serialization;

namespace DalneBex.WebService
{
  [Serializable]
  internal class FormatResultError
  {
    /// <summary>
    /// Translates the WebService Error Type to a FormatResultError.
    /// </summary>
    public static FormatResultError Translate(
        sydatiaWebservicesv11.GeneralErrorType error)
    {
      return new FormatResultError(error);
    }

    /// <summary>
    /// Used for Serialize delegates!
    /// </summary>
    FormatResultError()
    {
      // Defaults to Success so an instance made without service data reads as no error.
      this.Severity = ResultSeverity.Success;
      this.Code = ResultCode.Success;
    }
    FormatResultError( sydatiaWebservicesv11.GeneralErrorType error )
    {
      // Translate has no null check of its own and relies on this guard.
      if( error == null ) { throw new ArgumentNullException( "error" ); }
      // Raw strings are stored before translation so diagnostics keep what the service sent.
      this.NativeSeverity = error.ErrorSeverity;
      this.NativeCode = error.ErrorCode;

      // Translate Severity
      switch( error.ErrorSeverity )
      {
        case "error":   this.Severity = ResultSeverity.Error; break;
        case "warning": this.Severity = ResultSeverity.Warning; break;
        // Unknown is assigned before throwing, but the throw means the constructor never returns
        // an object, so callers see only the exception.
        default:
          this.Severity = ResultSeverity.Unknown;
          throw new InvalidEnumArgumentException(
              error.ErrorSeverity, 0, typeof( ResultSeverity ) );
      }

      // Translate Code
      switch( error.ErrorCode.ToLower() )
      {
        case "missing_field":
          this.Code = ResultCode.MissingField; break;
        case "field_not_recognized":
          this.Code = ResultCode.FieldNotRecognized; break;
        case "delivering_country_not_supported":
          this.Code = ResultCode.DeliveringCountryNotSupported; break;
        case "address_not_recognized":
          this.Code = ResultCode.AddressNotRecognized; break;
        case "anomaly_in_field":
          this.Code = ResultCode.AnomalyInField; break;
        case "multiple_matches":
          this.Code = ResultCode.MultipleMatches; break;
        case "suggestions_provided":
          this.Code = ResultCode.SuggestionsProvided; break;
        default:
          this.Code = ResultCode.Unknown;
          throw new InvalidEnumArgumentException(
              error.ErrorCode, 0, typeof( ResultCode ) );
      }
    }

    #region Properties
    /// <summary>
    /// The native severity as returned in the XML as a string.
    /// (This value is used for diagnostics purposes only.)
    /// </summary>
    public string NativeSeverity { get; set; }
    /// <summary>
    /// The native result code as returned in the XML as a string.
    /// (This value is used for diagnostics purposes only.)
    /// </summary>
    public string NativeCode { get; set; }
    /// <summary>
    /// The translated error severity.
    /// </summary>
    public ResultSeverity Severity { get; set; }
    /// <summary>
    /// The translated error code.
    /// </summary>
    public ResultCode Code { get; set; }
    #endregion
    public string Text()
    {
      switch( this.Code )
      {
        case ResultCode.MissingField:
          return AddinModel.Instance.GetLocalizedText("ResultError.MissingField");
        case ResultCode.FieldNotRecognized:
          return AddinModel.Instance.GetLocalizedText("ResultError.FieldNotRecognized");
        case ResultCode.AnomalyInField:
          return AddinModel.Instance.GetLocalizedText("ResultError.AnomalyInField");
        // Only field-level codes have localized text; every other code, including Unknown and the
        // defaults from the parameterless constructor, yields an empty string.
        default:
          return string.Empty;
      }
    }
  }
}
