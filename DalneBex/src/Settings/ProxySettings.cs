using System;
using System.Runtime.InteropServices;

namespace DalneBex.Settings
{
    /// <summary>
    /// Proxy part of the settings. User names and passwords are kept encrypted (Utils.Encrypt);
    /// the AutoDetect pair is asked for when the detected or system proxy needs a login.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class ProxySettings
    {
        private ProxySettingsType _type = Defaults.ProxySettingsType;

        public ProxySettingsType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string HttpAddress { get; set; }

        /// <summary>
        /// Kept as typed; GetProxy converts it to a number.
        /// </summary>
        public string Port { get; set; }

        public string UserName { get; set; }
        public string Password { get; set; }
        public string AutoDetectUserName { get; set; }
        public string AutoDetectPassword { get; set; }
    }
}
