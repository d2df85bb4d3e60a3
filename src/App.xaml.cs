/*
 * Boots the app: creates the local login table, shows the user-selection page and assigns an app
 * identifier on start. On resume from the master page it revalidates the server session and falls
 * back to user selection when the session is rejected.
 */
using System.Threading.Tasks;
using SolleRo.Helpers;
using SolleRo.Models;
using SolleRo.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

[assembly: Dependency(typeof(PopupManager))]
[assembly: Dependency(typeof(LibraryFlex.Helpers.Http.HttpConnect))]
namespace SolleRo
{
    public partial class App : Application
    {
        private readonly HttpClientHelper _httpClientHelper;
        private readonly PopupManager _popupManager;

        public App()
        {
            InitializeComponent();

            StartDatabases();

            MainPage = new SelecionarUsuario();

            _httpClientHelper = DependencyService.Get<HttpClientHelper>();

            _popupManager = DependencyService.Get<PopupManager>();
        }

        private void StartDatabases()
        {
            DatabaseHelper.GetConnection().CreateTable<UsuarioLoginModel>();
        }

        protected override void OnStart()
        {
            // An existing identifier is kept, so a new one is generated only when none is stored.
            if (SettingsKeys.UuidApp == "")
            {
                SettingsKeys.UuidApp = System.Guid.NewGuid().ToString();
            }
        }

        protected override async void OnResume()
        {
            // Only the master page triggers the check, so resuming on the user-selection page
            // makes no session call.
            if (MainPage.GetType() == typeof(MasterPageView))
            {
                await _popupManager.LoadingPopup("Carregando...");

                await CheckLogin();

                _popupManager.ClosePopup();
            }
        }

        private async Task CheckLogin()
        {
            // A zero result counts as an invalid session, so the page is replaced and the stored
            // session cleared.
            if ((await _httpClientHelper.ValidarSession()).Equals(0))
            {
                MainPage = new SelecionarUsuario();

                _httpClientHelper.Session = "";
            }
        }
    }
}
