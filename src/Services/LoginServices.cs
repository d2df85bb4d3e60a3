/*
 * Runs login, session check and logout against the web service and records the result locally.
 * Both login methods send a LoginModel built from the stored credentials to the same server page.
 * A non-empty session in the reply is saved to settings and to the shared HTTP helper.
 * UsuarioLogado then replaces the stored user and opens the master page. AutenticarSession asks
 * the server whether the current session is still valid, and LogoutUser reports the session end
 * through the platform web client.
 */
using System;
using System.Threading.Tasks;
using SolleRo.Helpers;
using SolleRo.Interfaces;
using SolleRo.Models;
using SolleRo.View;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

[assembly: Dependency(typeof(SolleRo.Services.LoginServices))]
namespace SolleRo.Services
{
    public class LoginServices
    {
        private static readonly IDatabase Database = DependencyService.Get<IDatabase>();

        /// <summary>
        /// One static helper serves all instances, so the session set after login is the one that
        /// later requests and LogoutUser send.
        /// </summary>
        private static readonly HttpClientHelper Http = new HttpClientHelper();
        public LoginServices()
        {
        }

        public async Task<bool> AutenticarSession()
        {
            // The server answers 1 for a valid session. A failed call yields 0 from GetDataAsync,
            // so it reads as false.
            return await Http.ValidarSession() == 1;
        }

        public async Task<bool> AutenticarValidarToken()
        {
            // Same as LoginUser, but also sends the push token recorded by
            // PushNotificationHelper.OnTokenGeneration.
            var loginModel = new LoginModel()
            {
                Token = SettingsKeys.NotificationId,
                Usuario = SettingsKeys.Usuario,
                Senha = SettingsKeys.Senha
            };

            // GetSimpleData does not catch errors, so network or server failures propagate to the
            // caller of this method.
            var loginResp = await Http.GetSimpleData<LoginResponse>(new Uri($"{GlobalSettings.WebServerUrl}aracewsdl.php"), loginModel);

            if (!string.IsNullOrEmpty(loginResp.Session))
            {
                SettingsKeys.SessionId = loginResp.Session;
                Http.Session = loginResp.Session;
                UsuarioLogado(loginResp.Usuario);
                return true;
            }
            return false;
        }

        public async Task<bool> LoginUser()
        {
            var loginModel = new LoginModel
            {
                Usuario = SettingsKeys.Usuario,
                Senha = SettingsKeys.Senha
            };

            var loginResp = await Http.GetSimpleData<LoginResponse>(new Uri($"{GlobalSettings.WebServerUrl}aracewsdl.php"), loginModel);

            if (!string.IsNullOrEmpty(loginResp.Session))
            {
                SettingsKeys.SessionId = loginResp.Session;
                Http.Session = loginResp.Session;
                UsuarioLogado(loginResp.Usuario);
                return true;
            }
            return false;
        }

        private void UsuarioLogado(UsuarioLoginModel usuarioLogin)
        {
            var connectionDb = Database.GetConnection();
            // Clears every stored user first, so the table holds only the account just logged in.
            connectionDb.DeleteAll<UsuarioLoginModel>();

            // Overwritten with the credentials from settings, whatever the reply held, before the
            // row is saved.
            usuarioLogin.Usuario = SettingsKeys.Usuario;
            usuarioLogin.Senha = SettingsKeys.Senha;

            MasterPage.MasterPageViewModel.UsuarioAtualAcesso = new Usuario(usuarioLogin);

            // The main page is swapped only when the insert reports at least one row.
            if (connectionDb.Insert(usuarioLogin) > 0)
            {
                Application.Current.MainPage = new MasterPageView();
            }
        }

        public static int LogoutUser()
        {
            try
            {
                var webClient = DependencyService.Get<IWebClient>();

                var accessInfo = MasterPage.UsuarioLogin;

                var data = new
                {
                    session = Http.Session,
                    usuario = accessInfo.Usuario,
                    senha = accessInfo.Senha,
                };
                var dataJson = JsonConvert.SerializeObject(data);

                try
                {
                    // Returns the platform client's result. Any exception while resolving the
                    // client, reading the user or sending leads to 0 instead.
                    return webClient.SyncConnectToUrl("logout", dataJson, format: Format.Json);
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception e)
            {
            }

            return 0;
        }
    }
}
