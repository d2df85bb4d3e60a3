/*
 * Login reply: a non-empty Session means success, and Usuario holds the logged-in user.
 */
namespace SolleRo.Models
{
    public class LoginResponse
    {
        public UsuarioLoginModel Usuario { get; set; }
        public string Session { get; set; }
    }
}
