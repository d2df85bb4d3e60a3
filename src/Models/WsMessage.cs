/*
 * Server message for WsMessagePopup; its flags decide which buttons appear.
 */
namespace SolleRo.Models
{
    public class WsMessage
    {
        public string Mensagem { get; set; }
        public bool Continua { get; set; }
        public bool Atualizar { get; set; }
    }
}
