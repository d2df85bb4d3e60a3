/*
 * User entry read from JSON. The tipo field fills TipoUsuario, while Inativo and Badge keep their
 * own names.
 */
using Newtonsoft.Json;
using SQLite;

namespace SolleRo.Models
{
    public class SyncUsersModel
    {
        [JsonProperty("usuario")]
        public string Usuario { get; set; }

        [JsonProperty("tipo")]
        public string TipoUsuario { get; set; }

        public int Inativo { get; set; }

        public int Badge { get; set; }
    }
}
