/*
 * Links the platform push service to the app. It fetches the device token, saves the token the
 * platform reports into settings, and keeps the parameters of a tapped notification in the static
 * Parametros.
 */
using System.Collections.Generic;
using SolleRo.Adapter;
using SolleRo.Interfaces;
using SolleRo.Models;
using SolleRo.View;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace SolleRo.Helpers
{
    public class PushNotificationHelper
    {
        public static IDictionary<string, string> Parametros;
        public static string GetToken()
        {
            var notification = DependencyService.Get<IPushNotification>();
            return notification.GetToken();
        }

        public void OnTokenGeneration(string id)
        {
            // This value is later sent as the Token field by LoginServices.AutenticarValidarToken.
            SettingsKeys.NotificationId = id;
        }

        public static void OnNotificationClick(IDictionary<string, string> parametros)
        {
            // Static, so the parameters of the last tapped notification outlive this call and any
            // instance.
            Parametros = parametros;
            foreach (var parms in parametros)
            {
            }
        }

        public void OnNotificationReceive(RemoteMessageAdapter message)
        {
            
        }
        
        public void OnNotificationExecute()
        {
        }
    }
}
