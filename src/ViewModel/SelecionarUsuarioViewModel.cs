/*
 * Backs the page that lists users saved in the local SQLite table. Picking one copies its stored
 * user and password into SettingsKeys and awaits LoginServices.AutenticarValidarToken, with
 * IsLogando raised meanwhile. Deleting one removes both the row and the list entry, and a new
 * login opens the Login page as a modal. Creating the view model also starts a version check with
 * the web service.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SolleRo.Helpers;
using SolleRo.Models;
using SolleRo.Popup;
using SolleRo.Services;
using SolleRo.View;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace SolleRo.ViewModel
{
    public class SelecionarUsuarioViewModel : INotifyPropertyChanged
    {
        private readonly HttpClientHelper _httpClientHelper = DependencyService.Get<HttpClientHelper>();
        private readonly LoginServices _loginServices = DependencyService.Get<LoginServices>();
        private bool _isLogando;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<UsuarioLoginModel> ListaUsuariosCadastrados { get; }

        public Command<UsuarioLoginModel> FazerLoginCommand { get; }

        public Command NovoLoginCommand { get; }

        public Command<UsuarioLoginModel> ApagarUsuarioCommand { get; }

        public bool IsLogando
        {
            get { return _isLogando; }
            set
            {
                _isLogando = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLogando)));
            }
        }

        public SelecionarUsuarioViewModel()
        {
            // A snapshot of the table taken when the view model is built; rows saved afterwards
            // appear only in a new view model.
            ListaUsuariosCadastrados = new ObservableCollection<UsuarioLoginModel>(
                DatabaseHelper.GetConnection().Table<UsuarioLoginModel>());
            FazerLoginCommand = new Command<UsuarioLoginModel>(FazerLogin);
            NovoLoginCommand = new Command(() => NavigationHelper.Navigation().PushModalAsync(new Login()));
            ApagarUsuarioCommand = new Command<UsuarioLoginModel>(ApagarUsuario);

            // Not awaited: VerificarVersao is async void, so the constructor returns first and an
            // exception thrown inside it is not caught here.
            VerificarVersao();
        }

        private async void VerificarVersao()
        {
            var mensagem = await _httpClientHelper.GetDataAsync<WsMessage>("app", "VerificarVersao",
                new { versao = GlobalSettings.versao });

            // A null reply shows nothing; any message is shown in a WsMessagePopup.
            if (mensagem != null)
            {
                await PopupNavigation.PushAsync(new WsMessagePopup(mensagem));
            }
        }

        private async void FazerLogin(UsuarioLoginModel usuario)
        {
            IsLogando = true;
            SettingsKeys.Usuario = usuario.Usuario;
            SettingsKeys.Senha = usuario.Senha;

            try
            {
                // A false result shows the same invalid-credentials dialog as the login form.
                if (!await _loginServices.AutenticarValidarToken())
                {
                    ErrorHelper.ErrorDg("Usuário ou senha inválidos");
                }
            }
            catch (Exception)
            {
                _httpClientHelper.ErrorMsg();
            }

            // Reset after success, after a false result, and after a caught exception alike.
            IsLogando = false;
        }

        private void ApagarUsuario(UsuarioLoginModel usuario)
        {
            // sqlite-net deletes the row by its primary key; removing the entry from the
            // ObservableCollection afterwards updates the bound list.
            DatabaseHelper.GetConnection().Delete(usuario);
            ListaUsuariosCadastrados.Remove(usuario);
        }
    }
}
