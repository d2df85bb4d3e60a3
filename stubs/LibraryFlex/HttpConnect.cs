// Stand-in for LibraryFlex's HttpConnect (the library is not to be had here): posts JSON to the web service
// and reads its JSON answer.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using LibraryFlex.Exception;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LibraryFlex.Helpers.Http
{
    public class ConfigHttpConnect
    {
        public string UrlWebService { get; set; }

        public string cliente { get; set; }
    }

    public class HttpConnect
    {
        private static readonly HttpClient Cliente = new HttpClient();

        public string Session { get; set; }

        public ConfigHttpConnect ConfigHttpConnect { get; set; }

        public async Task<T> HttpRequestWsAsync<T>(Uri url, HttpContent content)
        {
            var resposta = await Cliente.PostAsync(url, content);
            var json = await resposta.Content.ReadAsStringAsync();

            if (!resposta.IsSuccessStatusCode)
            {
                var erro = json.TrimStart().StartsWith("{") ? JObject.Parse(json)["sTexto"] : null;
                if (erro != null)
                {
                    throw new ExceptionBase((string)erro);
                }
                resposta.EnsureSuccessStatusCode();
            }

            return JsonConvert.DeserializeObject<T>(json);
        }

        public Task<T> ConnectFlexWsAsync<T>(string page, string funcao, object data = null)
        {
            var pedido = new { funcao, cliente = ConfigHttpConnect.cliente, session = Session, dados = data };
            var conteudo = new StringContent(JsonConvert.SerializeObject(pedido), Encoding.UTF8, "application/json");

            return HttpRequestWsAsync<T>(new Uri(ConfigHttpConnect.UrlWebService + page), conteudo);
        }
    }
}
