/*
 * Backs the login form: the entered user and password are stored in SettingsKeys and
 * LoginServices.LoginUser is awaited, while IsLogando and IsHiddenInputs tell the view to show
 * progress. A false result shows an invalid-credentials dialog and an exception shows
 * HttpClientHelper's error message; afterwards both flags go back to their starting values.
 */
using System;
using System.ComponentModel;
using SolleRo.Helpers;
using SolleRo.Services;
using Xamarin.Forms;

namespace SolleRo.ViewModel
{
    public class LoginViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Both services come from DependencyService when the view model is created.
        /// </summary>
        private readonly HttpClientHelper _httpClientHelper = DependencyService.Get<HttpClientHelper>();
        private readonly LoginServices _loginServices = DependencyService.Get<LoginServices>();
        private bool _isHiddenInputs = true;
        private bool _isLogando;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Usuario { get; set; }

        public string Senha { get; set; }

        public bool IsHiddenInputs
        {
            get { return _isHiddenInputs; }
            set
            {
                _isHiddenInputs = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHiddenInputs)));
            }
        }

        public bool IsLogando
        {
            get { return _isLogando; }
            set
            {
                _isLogando = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLogando)));
            }
        }

        public Command CmdLogar { get; }

        public Command CmdFechar { get; }

        public LoginViewModel()
        {
            CmdLogar = new Command(Logar);
            // Closing pops the modal login page without touching the stored settings.
            CmdFechar = new Command(() => NavigationHelper.Navigation().PopModalAsync());
        }

        private async void Logar()
        {
            // LoginUser takes no arguments, so these settings are how this method passes the
            // credentials on.
            SettingsKeys.Usuario = Usuario;
            SettingsKeys.Senha = Senha;
            IsHiddenInputs = false;
            IsLogando = true;

            try
            {
                if (!await _loginServices.LoginUser())
                {
                    ErrorHelper.ErrorDg("Usuário ou senha inválidos");
                }
            }
            catch (Exception)
            {
                _httpClientHelper.ErrorMsg();
            }

            // Reached after success, after a false result, and after a caught exception alike.
            IsLogando = false;
            IsHiddenInputs = true;
        }
    }
}
