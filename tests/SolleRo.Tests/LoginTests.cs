/*
 * Exercises the login flow against the app hosted through FormsHost: tests open it with Host.Abrir
 * or the helpers imported from Ambiente, drive its controls by raising clicks, row taps and
 * gesture taps directly, and then check the main page, alerts, popups, stored settings and the
 * local database. The shared Ambiente fixture and its static helpers carry the common steps, so
 * each test reads as a short sequence of user actions followed by assertions.
 */
using System.Linq;
using FormsHost;
using SolleRo.Helpers;
using SolleRo.Models;
using SolleRo.Popup;
using SolleRo.View;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using static SolleRo.Tests.Ambiente;

namespace SolleRo.Tests
{
    /// <summary>
    /// Being in the "App" collection keeps xUnit from running these tests in parallel with the
    /// others in that collection, because they share Application.Current, settings, the popup stack
    /// and the database.
    /// </summary>
    [Collection("App")]
    public class LoginTests
    {
        /// <summary>
        /// Injected by xUnit for the collection and used here only for AlertaSemServidor.
        /// </summary>
        private readonly Ambiente _ambiente;

        public LoginTests(Ambiente ambiente)
        {
            _ambiente = ambiente;
        }

        [Fact]
        public void InicioMostraSelecaoECriaUuidUmaVez()
        {
            var app = Host.Abrir();

            Assert.IsType<SelecionarUsuario>(app.MainPage);
            // GetTableInfo lists the table's columns, so a non-empty result means the first open
            // created the Usuarios table.
            Assert.NotEmpty(DatabaseHelper.GetConnection().GetTableInfo("Usuarios"));
            var uuid = SettingsKeys.UuidApp;
            Assert.NotEqual("", uuid);

            // Reopening must not generate a new identifier: the value read after the first open
            // has to survive, and a new LoginModel must pick up the same one.
            Host.Abrir();
            Assert.Equal(uuid, SettingsKeys.UuidApp);
            Assert.Equal(uuid, new LoginModel().Uuid);
        }

        [Fact]
        public void NovoLoginMostraMasterEGuardaUsuario()
        {
            EntrarNoMaster();

            // Single fails on zero rows and also on more than one, so a login that stored the user
            // twice is caught too.
            var guardado = DatabaseHelper.GetConnection().Table<UsuarioLoginModel>().Single();
            Assert.Equal("ana", guardado.Usuario);
            Assert.Equal("Ana Souza", guardado.Nome);
        }

        [Fact]
        public void NovoLoginSenhaErradaOuVaziaAvisaEMostraCampos()
        {
            var app = Host.Abrir();
            var login = AbrirLogin(app);
            var usuario = Achar<Entry>(login, "txtUsuario");
            var senha = Achar<Entry>(login, "txtSenha");

            usuario.Text = "ana";
            senha.Text = "errada";
            // The alert count taken before the click is passed to EsperarAlerta so the assertion
            // concerns an alert raised by this click, not an earlier one.
            var antes = Host.Alertas.Count;
            Achar<Button>(login, "btnEnter").SendClicked();
            Assert.Equal("Usuário ou senha inválidos", EsperarAlerta(antes));
            Esperar(() => senha.IsVisible);

            // Empty credentials must get the same message as a wrong password, and the app must
            // stay on the user selection page.
            usuario.Text = "";
            senha.Text = "";
            antes = Host.Alertas.Count;
            Achar<Button>(login, "btnEnter").SendClicked();
            Assert.Equal("Usuário ou senha inválidos", EsperarAlerta(antes));
            Assert.IsType<SelecionarUsuario>(app.MainPage);
        }

        [Fact]
        public void NovoLoginComServicoForaDoArAvisaFalhaDeComunicacao()
        {
            var app = AbrirAposVersao();

            // AlertaSemServidor runs the login attempt and returns the alert text, which is
            // compared only by its prefix.
            Assert.StartsWith("Houve um erro com a comunicação",
                _ambiente.AlertaSemServidor(() => Entrar(app, "ana", "1234")));
        }

        [Fact]
        public void UsuarioGuardadoEntraComTokenDoPush()
        {
            // The first login stores the user, so the reopened app lists it at row 0 of ListaMenu;
            // tapping it must log in without typing credentials and save the token from Host.Push
            // as NotificationId.
            EntrarNoMaster();
            var app = Host.Abrir();
            var lista = (ListView)app.MainPage.FindByName("ListaMenu");

            lista.NotifyRowTapped(0, null);

            Esperar(() => app.MainPage is MasterPageView);
            Assert.Equal(Host.Push.Token, SettingsKeys.NotificationId);
        }

        [Fact]
        public void ApagarUsuarioGuardado()
        {
            EntrarNoMaster();
            var app = Host.Abrir();
            var lista = (ListView)app.MainPage.FindByName("ListaMenu");
            var linha = (ViewCell)lista.TemplatedItems[0];
            // The delete control is the only IconButton in row 0's Grid, and its first gesture
            // recognizer is taken as the delete tap; that tap must empty both the list shown and
            // the UsuarioLoginModel table.
            var apagar = ((Grid)linha.View).Children.OfType<XFComponents.Ext.IconButton>().Single();

            ((TapGestureRecognizer)apagar.GestureRecognizers[0]).SendTapped(apagar);

            Assert.Empty((System.Collections.IEnumerable)lista.ItemsSource);
            Assert.Empty(DatabaseHelper.GetConnection().Table<UsuarioLoginModel>());
        }

        [Fact]
        public void MensagemDeVersaoApareceEFecha()
        {
            AbrirAposVersao();

            // The cast and Single fail unless the version message is the only popup on the stack.
            var popup = (WsMessagePopup)PopupNavigation.PopupStack.Single();
            Assert.Equal("Há uma nova versão do aplicativo.", popup.FindByName<Label>("lblMsg").Text);

            // Closing through btnFechar must remove it, leaving the stack empty.
            popup.FindByName<Button>("btnFechar").SendClicked();
            Assert.Empty(PopupNavigation.PopupStack);
        }
    }
}
