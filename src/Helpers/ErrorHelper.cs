/*
 * Shows an error alert with a single Ok button on the current main page. It takes either a server
 * ErrorModel, whose Texto becomes the message, or plain text.
 */
using SolleRo.Helpers;
using SolleRo.Models;
using SolleRo.View;

using LibraryFlex.Exception;
using XFComponents.Ext;
using Xamarin.Forms;
namespace SolleRo.Helpers
{
    public static class ErrorHelper
    {
        public static void ErrorDg(ErrorModel error)
        {
            // The alert is posted to the UI thread, so callers on background threads such as HTTP
            // continuations can use it. The call returns without waiting for the alert to close.
            Device.BeginInvokeOnMainThread(() =>
            {
               Application.Current.MainPage.DisplayAlert("Erro", error.Texto, "Ok");
            });
        }

        public static void ErrorDg(string error)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage.DisplayAlert("Erro", error, "Ok");
            });
        }
    }
}
