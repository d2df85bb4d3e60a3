/*
 * Server error payload mapped from prefixed JSON names such as sTexto, which Json.NET matches when
 * it reads the reply. ErrorHelper.ErrorDg shows only Texto.
 */
using Newtonsoft.Json;

namespace SolleRo.Models
{
    public class ErrorModel
    {
        [JsonProperty("iNumero")]
        public int Numero { get; set; }

        [JsonProperty("iLinha")]
        public int Linha { get; set; }

        [JsonProperty("sTexto")]
        public string Texto { get; set; }

        [JsonProperty("sTarget")]
        public string Target { get; set; }

        [JsonProperty("bUserError")]
        public bool UserError { get; set; }

        [JsonProperty("sCaption")]
        public string Caption { get; set; }
    }
}
