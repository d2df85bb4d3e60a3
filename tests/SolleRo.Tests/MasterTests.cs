/*
 * Checks the master page shown after login: the side menu's user name and items, navigation of the
 * detail WebView through injected scripts, logout, session handling when the app resumes, and how
 * links followed in the portal are routed. Menu waits until the menu has loaded its last item, and
 * Navegador reaches the WebView on the root page of the detail NavigationPage. Tests then raise
 * taps, resume and navigation events directly and inspect the page, popup stack, session and URL
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FormsHost;
using SolleRo.Helpers;
using SolleRo.Models;
using SolleRo.Services;
using SolleRo.View;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using static SolleRo.Tests.Ambiente;

namespace SolleRo.Tests
{
    /// <summary>
    /// Shares the "App" collection with the login tests, so neither runs in parallel with the other
    /// while both use the same app state.
    /// </summary>
    [Collection("App")]
    public class MasterTests
    {
        private readonly Ambiente _ambiente;

        public MasterTests(Ambiente ambiente)
        {
            _ambiente = ambiente;
        }

        private static ListView Menu(MasterPageView master)
        {
            var menu = (ListView)master.Master.FindByName("ListaMenu");
            // Menu items can arrive after the page appears, so this waits for "Sair" before
            // returning; tests that index rows need the full list.
            Esperar(() => ((MenuListViewModel)menu.ItemsSource).Any(item => item.Nome == "Sair"));
            return menu;
        }

        private static Xamarin.Forms.WebView Navegador(MasterPageView master)
        {
            // Uses the detail's root page rather than its current page, so the portal is still
            // found after a viewer page is pushed on top.
            return ((NavigationPage)master.Detail).RootPage.FindByName<Xamarin.Forms.WebView>("WebViewUi");
        }

        [Fact]
        public void MenuMostraUsuarioEItensEAbrePaginaNoNavegador()
        {
            var master = EntrarNoMaster();
            var menu = Menu(master);

            Assert.NotNull(Achar<Label>(master.Master, label => label.Text == "Ana Souza"));
            Assert.Equal(new[] { "Notas", "Frequência", "Financeiro", "Sair" },
                ((MenuListViewModel)menu.ItemsSource).Select(item => item.Nome));
            // The first source is the web server URL with the session id as a query parameter; a
            // session "abc" gives WebServerUrl + "?session=abc".
            Assert.Equal(GlobalSettings.WebServerUrl + "?session=" + SettingsKeys.SessionId,
                ((UrlWebViewSource)Navegador(master).Source).Url);

            var scripts = new List<string>();
            // Scripts are captured from EvalRequested, so the test sees that tapping row 0
            // ("Notas") asks the page to navigate to 'notas' and also closes the open drawer.
            Navegador(master).EvalRequested += (sender, e) => scripts.Add(e.Script);
            master.IsPresented = true;
            menu.NotifyRowTapped(0, null);

            Assert.Equal(new[] { "navigation.to('notas');" }, scripts);
            Assert.False(master.IsPresented);
        }

        [Fact]
        public async Task SairEncerraSessaoEVoltaParaSelecao()
        {
            var master = EntrarNoMaster();
            var menu = Menu(master);

            // Sair is the last item, so its index is Count - 1, which is 3 with the four items
            // checked above.
            menu.NotifyRowTapped(((MenuListViewModel)menu.ItemsSource).Count - 1, null);

            Assert.IsType<SelecionarUsuario>(Application.Current.MainPage);
            // ValidarSession returning 0 after logout is taken to mean the session is no longer
            // valid.
            Assert.Equal(0, await DependencyService.Get<HttpClientHelper>().ValidarSession());
        }

        [Fact]
        public void RetomarMantemSessaoVivaEVoltaComSessaoEncerrada()
        {
            // As on the host: no synchronization context, so the app's continuations run as its calls end, in order.
            SynchronizationContext.SetSynchronizationContext(null);
            var master = EntrarNoMaster();
            var app = Application.Current;
            // Counts only popups whose type is exactly PopupPage as the loading indicator, so
            // subclasses such as the message popup do not match.
            bool carregando() => PopupNavigation.PopupStack.Any(popup => popup.GetType() == typeof(PopupPage));

            // Resuming with a live session must end loading and keep the same master page.
            app.SendResume();
            Esperar(() => !carregando());
            Assert.Same(master, app.MainPage);

            // Once the session is ended, resuming must return to user selection and leave the
            // client's Session as an empty string.
            LoginServices.LogoutUser();
            app.SendResume();
            Esperar(() => app.MainPage is SelecionarUsuario && !carregando());
            Assert.Equal("", DependencyService.Get<HttpClientHelper>().Session);

            EntrarNoMaster();
            // After a fresh login, resuming with no server reachable must show the communication
            // error.
            Assert.StartsWith("Houve um erro com a comunicação",
                _ambiente.AlertaSemServidor(() => Application.Current.SendResume()));
        }

        [Fact]
        public void LinksDoPortalAbremDocumentoNoVisualizadorEPaginaNoLugar()
        {
            var master = EntrarNoMaster();
            var navegador = (IWebViewController)Navegador(master);
            var documento = "https://portal.galremex.example/arquivos/boletim.pdf";
            // A plain portal page must not be cancelled, so the WebView loads it in place; the
            // document link must be cancelled and shown in a PdfViewer pushed on the detail stack,
            // through a viewer URL carrying the escaped document address as its url parameter.
            var pagina = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, "https://portal.galremex.example/notas");
            var abrirDocumento = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, documento);

            navegador.SendNavigating(pagina);
            navegador.SendNavigating(abrirDocumento);

            Assert.False(pagina.Cancel);
            Assert.True(abrirDocumento.Cancel);
            var visualizador = (PdfViewer)((NavigationPage)master.Detail).CurrentPage;
            Assert.Equal("https://docs.google.com/a/viewer-host.example/viewer?url=" + System.Uri.EscapeDataString(documento),
                ((UrlWebViewSource)visualizador.FindByName<Xamarin.Forms.WebView>("PdfwebView").Source).Url);

            // A loading popup is opened by hand, and the Navigated event for the document must
            // close it, leaving the popup stack empty.
            DependencyService.Get<XFComponents.Ext.PopupManager>().LoadingPopup("Carregando...");
            navegador.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, documento, WebNavigationResult.Success));
            Assert.Empty(PopupNavigation.PopupStack);
        }
    }
}
