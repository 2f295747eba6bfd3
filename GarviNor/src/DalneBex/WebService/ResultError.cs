/*
 * Carries one error from a web service result. It keeps the service's raw severity, code and
 * component strings next to their mapped enum values, and both the severity and the code start as
 * Success.
 */
using System;
using System.Runtime.InteropServices;

namespace DalneBex.WebService
{
    [Serializable]
    [ComVisible(false)]
    public class ResultError
    {
        private ResultError()
        {
            this.Severity = ResultSeverity.Success;
            this.Code = ResultCode.Success;
        }
         
        
        public string NativeSeverity { get; set; }
        public string NativeCode { get; set; }
        public string NativeComponentRef { get; set; }

        public ResultSeverity Severity { get; set; }
        public ResultCode Code { get; set; }

        public ResultComponentRef ComponentRef { get; set; }
    }



}
