/*
 * Bindings for the web page: the app name as the title, the server address carrying the session,
 * and a command that opens notifications.
 */
using SolleRo.Helpers;
using Xamarin.Forms;

namespace SolleRo.ViewModel
{
    public class WebViewModel
    {
        public string Title => GlobalSettings.AppName;

        /// <summary>
        /// Rebuilt on each read; for example, SessionId "abc" gives WebServerUrl + "?session=abc".
        /// </summary>
        public string Url => GlobalSettings.WebServerUrl + "?session=" + SettingsKeys.SessionId;

        public string IconeNotification => "notificacao.png";

        public Command CmdOpenNotifications { get; } =
            new Command(() => NavigationHelper.NavigationWebPage("notificacoes"));
    }
}
