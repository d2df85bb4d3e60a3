using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FormsHost;
using Rg.Plugins.Popup.Services;
using SolleRo;
using SolleRo.View;
using Xamarin.Forms;
using Xunit;

namespace SolleRo.Tests
{
    // One app at a time: Xamarin.Forms keeps static state, so every test class runs in this collection.
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<Ambiente>
    {
    }

    // Starts the web service stand-in on a free loopback port, with HOME at a fresh folder, and the platform setup.
    public class Ambiente : IDisposable
    {
        private readonly int _porta;
        private Process _servidor;

        public Ambiente()
        {
            Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            _porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            Environment.SetEnvironmentVariable("SOLLERO_WS_URL", $"http://127.0.0.1:{_porta}/app/");
            IniciarServidor();
            Host.Iniciar();
        }

        public void IniciarServidor()
        {
            var inicio = new ProcessStartInfo("dotnet", $"WebService.dll --urls http://127.0.0.1:{_porta}")
            {
                WorkingDirectory = AppContext.BaseDirectory
            };
            inicio.Environment["Logging__LogLevel__Default"] = "Warning";
            _servidor = Process.Start(inicio);
            Esperar(() =>
            {
                try
                {
                    new TcpClient("127.0.0.1", _porta).Dispose();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            });
        }

        public void PararServidor()
        {
            _servidor.Kill();
            _servidor.WaitForExit();
        }

        // Takes a step with the web service stopped and returns the alert that it brings.
        public string AlertaSemServidor(Action passo)
        {
            var antes = Host.Alertas.Count;
            PararServidor();
            try
            {
                passo();
                return EsperarAlerta(antes);
            }
            finally
            {
                IniciarServidor();
            }
        }

        public void Dispose()
        {
            PararServidor();
        }

        public static void Esperar(Func<bool> condicao)
        {
            var limite = DateTime.Now.AddSeconds(30);
            while (!condicao())
            {
                Assert.True(DateTime.Now < limite, "a condição esperada não aconteceu");
                Thread.Sleep(20);
            }
        }

        public static string EsperarAlerta(int antes)
        {
            Esperar(() => Host.Alertas.Count > antes);
            return Host.Alertas.Last().Message;
        }

        public static T Achar<T>(Element raiz, Func<T, bool> condicao) where T : Element
        {
            return ((IElementController)raiz).LogicalChildren
                .Select(filho => filho is T alvo && condicao(alvo) ? alvo : Achar(filho, condicao))
                .FirstOrDefault(achado => achado != null);
        }

        public static T Achar<T>(Element raiz, string automationId) where T : Element
        {
            return Achar<T>(raiz, elemento => elemento.AutomationId == automationId);
        }

        // A new login through the pages, as a user does it: returns the page of the form.
        public static Login AbrirLogin(App app)
        {
            Achar<Button>(app.MainPage, "btnNovoLogin").SendClicked();
            return (Login)app.MainPage.Navigation.ModalStack.Last();
        }

        public static void Entrar(App app, string usuario, string senha)
        {
            var login = AbrirLogin(app);
            Achar<Entry>(login, "txtUsuario").Text = usuario;
            Achar<Entry>(login, "txtSenha").Text = senha;
            Achar<Button>(login, "btnEnter").SendClicked();
        }

        // Opens the app and waits for this start's version message, so that no popup or alert comes in late.
        public static App AbrirAposVersao()
        {
            PopupNavigation.PopAllAsync();
            var app = Host.Abrir();
            Esperar(() => PopupNavigation.PopupStack.Any());
            return app;
        }

        public static MasterPageView EntrarNoMaster()
        {
            var app = AbrirAposVersao();
            Entrar(app, "ana", "1234");
            Esperar(() => app.MainPage is MasterPageView);
            return (MasterPageView)app.MainPage;
        }
    }
}
