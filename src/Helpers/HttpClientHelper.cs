/*
 * Wraps the HttpConnect web-service client: it configures the client with the server base URL and
 * client code, exposes its session, and turns failures into alerts. GetDataAsync calls a named
 * function on a server page. On any exception it shows an alert through ErrorMsg and returns the
 * type's default value instead of throwing. GetSimpleData sends an object as a UTF-8 JSON body to
 * a full URI and has no error handling, so its exceptions reach the caller.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using SolleRo.Models;
using LibraryFlex.Exception;
using LibraryFlex.Helpers.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

[assembly: Dependency(typeof(SolleRo.Helpers.HttpClientHelper))]
namespace SolleRo.Helpers
{
    public class HttpClientHelper
    {
        private readonly HttpConnect _httpConnect;

        public string Session
        {
            get => _httpConnect.Session;
            set => _httpConnect.Session = value;
        }

        public HttpClientHelper()
        {
            // DependencyService.Get returns one global instance by default, so every
            // HttpClientHelper rewrites the configuration and shares the Session of the same
            // connection object.
            _httpConnect = DependencyService.Get<HttpConnect>();
            _httpConnect.ConfigHttpConnect = new ConfigHttpConnect
            {
                UrlWebService = GlobalSettings.WebServerUrl,
                cliente = GlobalSettings.cliente
            };
        }

        public async Task<int> ValidarSession()
        {
            var param = new JObject()
            {
                ["session"] = this.Session
            };

            // The server's integer answer is returned as is. If the call fails, GetDataAsync
            // yields 0 after showing an alert.
            return await GetDataAsync<int>("login", "AutenticarSession", param);
        }

        public async Task<T> GetSimpleData<T>(Uri url, object data = null)
        {
            // A null data argument serializes to the JSON text null, which is still sent as the
            // body.
            var datajson = JsonConvert.SerializeObject(data);
            return await _httpConnect.HttpRequestWsAsync<T>(url,
                new StringContent(datajson, Encoding.UTF8, "application/json"));
        }

        public async Task<T> GetDataAsync<T>(string page, string funcao, object data = null)
        {
            try
            {
                return await _httpConnect.ConnectFlexWsAsync<T>(page, funcao, data);
            }
            catch (ExceptionBase e)
            {
                ErrorMsg(e.DisplayMessage);
            }
            catch (Exception e)
            {
                ErrorMsg();
            }

            // Reached only after an alert has been shown. The result is null for reference types
            // and 0 for int, and callers must read it as failure.
            return default(T);
        }


        public void ErrorMsg(string msg = null)
        {
            var strMsg = "Houve um erro com a comunicação com o servidor. \n Por favor tente mais tarde";

            // Null or empty text falls back to a fixed message asking the user to try again later.
            if (string.IsNullOrEmpty(msg))
                ErrorHelper.ErrorDg(strMsg);
            else
                ErrorHelper.ErrorDg(msg);
        }


    }
}
