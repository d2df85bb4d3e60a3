/*
 * Current-user view built from the stored login record.
 */
namespace SolleRo.Models
{
    public class Usuario
    {
        public string Codigo { get; set; }

        public string Nome { get; set; }

        public string Email { get; set; }

        public string Sexo { get; set; }

        private string _foto = "";
        /// <summary>
        /// Stores the raw file name but returns it prefixed with the images base URL. The empty
        /// default yields just the base, and "a.jpg" yields the base followed by a.jpg.
        /// </summary>
        public string Foto
        {
            get { return "https://ws.example/app/images/" + this._foto; }
            set { this._foto = value; }
        }

        public string TipoUser { get; set; }

        public Usuario()
        {
        }

        /// <summary>
        /// Copies Foto raw, so reading it afterwards gives the full URL. Email and Sexo stay null.
        /// </summary>
        public Usuario(UsuarioLoginModel usuarioLogin)
        {
            this.Codigo = usuarioLogin.Codigo;
            this.Nome = usuarioLogin.Nome;
            this.Foto = usuarioLogin.Foto;
            this.TipoUser = usuarioLogin.Tipo;
        }
    }
}
