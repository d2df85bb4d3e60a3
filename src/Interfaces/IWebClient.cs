/*
 * Platform web client calls, each sending a data string to a named page. LogoutUser uses the
 * synchronous URL call.
 */
namespace SolleRo.Interfaces
{
    public interface IWebClient
    {
        int AsyncConnectToUrl(string page, string data);
        int SyncConnectToUrl(string page, string data, string query = null, string method = null, string format = null);
        string SyncConnectToFlex(string page, string data);
    }
}
