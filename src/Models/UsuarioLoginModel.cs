/*
 * Logged-in user as the server returns it, saved in the SQLite Usuarios table, where LoginServices
 * keeps only one row.
 */
using Newtonsoft.Json;
using SQLite;

namespace SolleRo.Models
{
    [Table("Usuarios")]
    public class UsuarioLoginModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Codigo { get; set; }

        public string Nome { get; set; }

        [JsonProperty("tipoUser")]
        public string Tipo { get; set; }

        public string Foto { get; set; }

        /// <summary>
        /// Ignored by SQLite, so it is not stored. It is computed from Foto with the same base URL
        /// that Usuario.Foto adds.
        /// </summary>
        [Ignore]
        public string FullPathFoto => "https://ws.example/app/images/" + this.Foto;

        [JsonProperty("usuario")]
        public string Usuario { get; set; }

        public string Senha { get; set; }

        public int Inativo { get; set; }

        public int Badge { get; set; }

    }
}
