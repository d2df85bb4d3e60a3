/*
 * Sends string data to pages under GlobalSettings.WebServerUrl through System.Net.WebClient and is
 * registered with DependencyService. Both synchronous calls go through Enviar, which builds the
 * address with Endereco and uploads in UTF-8.
 */
using System;
using System.Net;
using System.Text;
using SolleRo.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(SolleRo.Services.WebClient))]
namespace SolleRo.Services
{
    public class WebClient : IWebClient
    {
        public int AsyncConnectToUrl(string page, string data)
        {
            // Starts the upload and returns 0 at once, without waiting for or reading the reply.
            new System.Net.WebClient().UploadStringAsync(Endereco(page, null), data);
            return 0;
        }

        public int SyncConnectToUrl(string page, string data, string query = null, string method = null, string format = null)
        {
            // The reply body must be an integer in text, or int.Parse throws a FormatException.
            return int.Parse(Enviar(page, data, query, method, format));
        }

        public string SyncConnectToFlex(string page, string data)
        {
            return Enviar(page, data, null, null, null);
        }

        private static string Enviar(string page, string data, string query, string method, string format)
        {
            using (var client = new System.Net.WebClient { Encoding = Encoding.UTF8 })
            {
                if (format != null)
                {
                    client.Headers[HttpRequestHeader.ContentType] = format;
                }
                // With no method given the upload is a POST; Content-Type is set only when a
                // format is passed.
                return client.UploadString(Endereco(page, query), method ?? "POST", data);
            }
        }

        private static Uri Endereco(string page, string query)
        {
            // For example, page "menu" with query "a=1" gives WebServerUrl + "menu?a=1"; with a
            // null query no "?" is added.
            return new Uri(GlobalSettings.WebServerUrl + page + (query == null ? "" : "?" + query));
        }
    }
}
