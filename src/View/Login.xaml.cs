/*
 * Login page: when the configured server URL contains "dev" it shows a development-mode notice,
 * binds a new LoginViewModel, and opens a password-recovery web page when the forgotten-password
 * link is tapped.
 */
using SolleRo.ViewModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace SolleRo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login: ContentPage
    {
        public Login()
        {
            // Must run first, since it creates verificadorModoDev from the XAML.
            InitializeComponent();
            if (GlobalSettings.WebServerUrl.Contains("dev"))
            {
                this.verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            }
            BindingContext = new LoginViewModel();
        }

        async void EsqueciMinhaSenhaTapped(object sender, EventArgs e)
        {
            // Uses the same "dev" check as the constructor, so the recovery page it opens matches
            // the server in use.
            if (GlobalSettings.WebServerUrl.Contains("dev"))
            {
                await Browser.OpenAsync("http://dev.portal.example/app/portal/#!/recuperarSenha");
            }
            else
            {
                await Browser.OpenAsync("https://www.portal.example/app/portal/#!/recuperarSenha");
            }
        }
    }
}
