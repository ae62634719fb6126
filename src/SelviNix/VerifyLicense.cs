/*
 * Reads licensing and network settings from an INI file at a fixed path and builds a machine
 * identifier from a network adapter address or the C: volume serial. It then asks a license server
 * over HTTP whether the license number and identifier are valid, and stores the answer in
 * x_AutoWeldParams.LicenseVerify. Run is the entry point: it opens the INI file, has
 * ReadValuesFromIni fill the static fields, then calls Check. The request helpers read the timeout
 * and proxy fields, so those settings must be loaded before any request is built.
 */
using System;
using System.Net;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

namespace SelviNix
{
    static class VerifyLicense
    {
        /// <summary>
        /// Assigned by Run; ReadValuesFromIni both reads from and writes to it, so it must be
        /// created first.
        /// </summary>
        static IniFile _ini = null;
        static string _lic_num = "";
        
        static bool _is_need_proxy = false;
        static bool _is_need_proxy_checked = true;
       
        static string _self_updater_http_base_path = "http://self.ixsatix.example/";
        // SELVINIX_LICENSE_SERVER (например http://127.0.0.1:8765/) заменяет адрес сервера лицензий.
        static string _updater_http_base_path = Environment.GetEnvironmentVariable("SELVINIX_LICENSE_SERVER") ?? "http://update.ixsatix.example/";
        /// <summary>
        /// Milliseconds, used for the request timeout and for the ServicePoint lease and idle
        /// limits. ReadValuesFromIni sets it, falling back to 10000 when the value fails to parse.
        /// </summary>
        static int _http_request_time_out = 0;
        const int default_http_request_time_out = 10000;

        /// <summary>
        /// These three flags default to true. When the key is empty, that default is also written
        /// back to the INI file.
        /// </summary>
        static bool _auto_update = true;
        static bool _update_fonts = true;
        static bool _enable_x_plugin = true;
        
        /// <summary>
        /// Proxy settings from the Proxy section, used only by GetProxy.
        /// </summary>
        static bool _use_proxy = false;
        static bool _auto_proxy_settings = false;
        static string _proxy_address = "";
        static string _proxy_port = "";
        static string _proxy_login = "";
        static string _proxy_password = "";
        
        /// <summary>
        /// Win32 volume query. GetMacAddress uses only the serial number output, as a fallback
        /// identifier.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetVolumeInformation(
            string strPathName,
            StringBuilder strVolumeNameBuffer,
            int lngVolumeNameSize,
            out int lngVolumeSerialNumber,
            out int lngMaximumComponentLength,
            out int lngFileSystemFlags,
            StringBuilder strFileSystemNameBuffer,
            int lngFileSystemNameSize);

        /// <summary>
        /// If Check throws, for example on a network error, the exception leaves Run and
        /// LicenseVerify is not assigned.
        /// </summary>
        public static void Run()
        {
            string ini_path = "C:\\Program Files (x86)\\IxsaTix-Updater\\settings.ini";
            _ini = new IniFile(ini_path);
            ReadValuesFromIni();
            SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.LicenseVerify = Check();
        }

        private static void ReadValuesFromIni()
        {
            _lic_num = _ini.IniReadValue("Main", "lic_num");
            
            // Flags are matched case-insensitively against "true", so any other text, including
            // empty, gives false.
            _is_need_proxy = _ini.IniReadValue("Main", "is_need_proxy").ToLower() == "true";

            // Empty value means default: the flag becomes true and "True" (bool.ToString) is
            // stored so the key exists next time.
            if (_ini.IniReadValue("Main", "auto_update") == "")
            {
                _auto_update = true;
                _ini.IniWriteValue("Main", "auto_update", _auto_update.ToString());
            }
            else
            {
                _auto_update = _ini.IniReadValue("Main", "auto_update").ToLower() == "true";
            }
            
            if (_ini.IniReadValue("Main", "update_fonts") == "")
            {
                _update_fonts = true;
                _ini.IniWriteValue("Main", "update_fonts", _update_fonts.ToString());
            }
            else
            {
                _update_fonts = _ini.IniReadValue("Main", "update_fonts").ToLower() == "true";
            }

            if (_ini.IniReadValue("Main", "enable_x_plugin") == "")
            {
                _enable_x_plugin = true;
                _ini.IniWriteValue("Main", "enable_x_plugin", _enable_x_plugin.ToString());
            }
            else
            {
                _enable_x_plugin = _ini.IniReadValue("Main", "enable_x_plugin").ToLower() == "true";
            }

            // Any conversion failure, such as "abc" or a number too large for int, leaves the
            // 10000 ms default.
            try
            {
                _http_request_time_out =
                    Convert.ToInt32(_ini.IniReadValue("Main", "http_request_time_out"));
            }
            catch (Exception)
            {
                _http_request_time_out = default_http_request_time_out;
            }

            _use_proxy = _ini.IniReadValue("Proxy", "use_proxy").ToLower() == "true";
            _auto_proxy_settings = _ini.IniReadValue("Proxy", "auto_proxy_settings").ToLower() == "true";
            _proxy_address = _ini.IniReadValue("Proxy", "proxy_address");
            _proxy_port = _ini.IniReadValue("Proxy", "proxy_port");
            _proxy_login = _ini.IniReadValue("Proxy", "proxy_login");
            _proxy_password = _ini.IniReadValue("Proxy", "proxy_password");
        }

        /// <summary>
        /// Valid only if the request returned a 2xx status and the body, trimmed and lower-cased,
        /// is exactly "true". For example, " True\n" passes, while "false" or "ok" fail. Exceptions
        /// from GetRestResponse are not caught here.
        /// </summary>
        private static bool Check()
        {            
            string mac_address = GetMacAddress();
            // Order sets the URL path: server/check_license/<license number>/<identifier>.
            string[] parameters = { _lic_num, mac_address};
            RequestResult rr = GetRestResponse(_updater_http_base_path,
                "server/check_license", parameters);
            if ((rr.result) && (rr.content.Trim().ToLower() != "true"))
            {
                rr.result = false;
            }

            return rr.result;
        }

        /// <summary>
        /// Tries sources in turn until it has at least 12 characters. First, an adapter address
        /// that passes the filters. Then, the first adapter with Speed above -1. Then, the C:
        /// volume serial. Last, a fixed twelve-character string. Any exception clears the value,
        /// which leads straight to the fixed string.
        /// </summary>
        private static String GetMacAddress()
        {
            string m = "";
            long interface_speed = -1;           
            try
            {               
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // PhysicalAddress.ToString gives hex digits without separators, so a 6-byte
                    // address becomes 12 characters, e.g. "1A2B3C4D5E6F".
                    string mac = ni.GetPhysicalAddress().ToString();
                    // The break means the first interface in enumeration order that passes wins.
                    // An address beginning with "00" is skipped here.
                    if (ni.Speed > interface_speed && !String.IsNullOrEmpty(mac)
                        && mac.Length >= 12 && !mac.StartsWith("00"))
                    {
                        interface_speed = ni.Speed;
                        m = mac;
                        break;
                    }                   
                }
                if (m.Length < 12)
                {
                    // This pass drops the address checks, so it may pick an empty or short
                    // address. That falls through to the volume serial step.
                    foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        string mac = ni.GetPhysicalAddress().ToString();
                        if (ni.Speed > interface_speed)
                        {
                            interface_speed = ni.Speed;
                            m = mac;
                            break;
                        }
                    }
                }      
                
                if (m.Length < 12)
                {
                    StringBuilder VolBuf = new StringBuilder(256);
                    int Serial;
                    int MaxLen;
                    int FSFlags;
                    StringBuilder FSName = new StringBuilder(256);
                    GetVolumeInformation(@"C:\", VolBuf, 256, out Serial, out MaxLen, out FSFlags, FSName, 256);
                    // Substring throws ArgumentOutOfRangeException when the decimal text is
                    // shorter than 12 characters. The catch below then turns this into an empty
                    // result.
                    m = Serial.ToString().Substring(0, 12);
                }               
            }
            catch (Exception)
            {
                m = "";
            }
            // Guarantees the returned identifier has at least 12 characters.
            if (m.Length < 12)
            {
                m = "666666666666";
            }
            return m;
        }

        /// <summary>
        /// Each parameter is appended as a "/"-separated path segment without escaping, so a value
        /// containing "/" adds segments. The ASCII bytes of the full URL are POSTed as the body.
        /// For example, base B with path "server/check_license" and parameters {"A1",
        /// "1A2B3C4D5E6F"} gives B + "server/check_license/A1/1A2B3C4D5E6F". Nothing is caught, so
        /// a malformed URI or an error thrown by GetResponse reaches the caller.
        /// </summary>
        public static RequestResult GetRestResponse(string base_address, string request_path, string[] parameters)
        {
            string uri = base_address + request_path;
            foreach (var param in parameters)
                uri += "/" + param;

            Uri address = new Uri(uri);
            // Создание объекта запроса
            HttpWebRequest request = GetHttpWebRequest(address.ToString());

            // Если требуется передать какие-то данные методу отправки
            request.Method = "POST";

            // Установка типа передаваемых данных
            request.ContentType = "application/x-www-form-urlencoded";

            // Запись данных в поток запроса
            byte[] data = System.Text.Encoding.ASCII.GetBytes(uri);
            // ContentLength must be set before GetRequestStream. It equals the byte count of the
            // ASCII body.
            request.ContentLength = data.Length;
            #region Отправка запроса и получение ответа
            Stream stream = request.GetRequestStream();
            stream.Write(data, 0, data.Length);
            // The request stream is closed before GetResponse so the body is complete when the
            // response is requested.
            stream.Close();

            // Отправка запроса и получение ответа от элемента
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                // Success flag from the status code. The body is returned as content whatever the
                // flag.
                bool b = ((int)response.StatusCode >= 200) && ((int)response.StatusCode < 299);

                string result_content = "";
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    result_content = reader.ReadToEnd();
                }

                return new RequestResult(b, result_content);
            }
            #endregion
        }

        /// <summary>
        /// Sends the same request as GetRestResponse but catches exceptions and shows message
        /// boxes. On success, content is the body. On a non-success status, it is the status
        /// description. On an exception, it is the exception message.
        /// </summary>
        public static RequestResult GetRestResponse2(string base_address, string request_path, string[] parameters)
        {
            string result_content = "";
            string uri = base_address + request_path;
            foreach (var param in parameters)
                uri += "/" + param;

            Uri address = new Uri(uri);
            // Создание объекта запроса
            HttpWebRequest request = GetHttpWebRequest(address.ToString());

            // Если требуется передать какие-то данные методу отправки
            request.Method = "POST";

            // Установка типа передаваемых данных
            request.ContentType = "application/x-www-form-urlencoded";

            // Запись данных в поток запроса
            byte[] data = System.Text.Encoding.ASCII.GetBytes(uri);
            request.ContentLength = data.Length;
            #region Отправка запроса и получение ответа
            Stream stream = request.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    bool b = ((int)response.StatusCode >= 200) && ((int)response.StatusCode < 299);
                    MessageBox.Show(b.ToString());
                    if (b)
                    {
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                          result_content = reader.ReadToEnd();
                        }
                        return new RequestResult(true, result_content);
                    }
                    else
                    {
                        return new RequestResult(false, response.StatusDescription);
                    }

                }                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return new RequestResult(false, e.Message);
            }
            #endregion
        }

        /// <summary>
        /// Success flag plus text. What the text holds depends on which request method built it.
        /// </summary>
        public struct RequestResult
        {
            public string content;
            public bool result;

            public RequestResult(bool _result, string _content)
            {
                result = _result;
                content = _content;
            }
        }

        /// <summary>
        /// The one timeout value is applied to the request and its ServicePoint. With automatic
        /// proxy settings, the current user's default credentials are also sent to the server.
        /// </summary>
        private static HttpWebRequest GetHttpWebRequest(string uri)
        {
            Uri address = new Uri(uri);
            
            HttpWebRequest hwr = WebRequest.Create(address) as HttpWebRequest;
            hwr.Timeout = _http_request_time_out;
            hwr.Proxy = GetProxy();
            hwr.ServicePoint.ConnectionLeaseTimeout = _http_request_time_out;
            hwr.ServicePoint.MaxIdleTime = _http_request_time_out;
            hwr.KeepAlive = true;
            if (_auto_proxy_settings)
            {
                hwr.UseDefaultCredentials = true;
            }

            return hwr;
        }

        /// <summary>
        /// Three cases. With use_proxy off, it returns null, so the request goes direct. With
        /// automatic settings, it uses the system default proxy with the current user's
        /// credentials. Otherwise it builds a proxy from the configured address, port and optional
        /// login.
        /// </summary>
        private static IWebProxy GetProxy()
        {
            IWebProxy proxy;
            if (_use_proxy)
            {
                if (_auto_proxy_settings)
                {
                    proxy = new WebProxy();
                    proxy = System.Net.WebRequest.DefaultWebProxy;
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    try
                    {
                        // For example, address "proxyhost" and port "3128" give "proxyhost:3128".
                        string login = _proxy_address + ":" + _proxy_port;
                        proxy = new WebProxy(login);
                    }
                    catch (Exception)
                    {
                        // If the constructor rejects the address, the result is a WebProxy with no
                        // address, and credentials can still be attached.
                        proxy = new WebProxy();
                    }

                    if (_proxy_login != "")
                    {
                        NetworkCredential credential = new NetworkCredential();
                        if (_proxy_login.Contains("\\"))
                        {
                            credential.Domain = _proxy_login.Split('\\').GetValue(0).ToString();
                            credential.UserName = _proxy_login.Split('\\').GetValue(1).ToString();
                        }
                        else
                        {
                            credential.UserName = _proxy_login;
                        }
                        // The password is set only when a login is present.
                        credential.Password = _proxy_password;
                        proxy.Credentials = credential;
                    }                
                }
            }
            else
            {
                proxy = null;
            }            

            return proxy;
        }
    }
}
