// Stand-in for the Xamarin.Forms platform (the phone's renderer is not here): it does the platform's part so that
// the app's pages, bindings and DependencyService run in a console program, and prints what a user would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using SolleRo;
using SolleRo.Helpers;
using SolleRo.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public static class Host
    {
        public static readonly List<AlertArguments> Alertas = new List<AlertArguments>();

        public static readonly PushNotification Push = new PushNotification();

        public static void Iniciar()
        {
            // The app keeps its files in the personal folder, which a phone always has.
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.RegisterSingleton<IPushNotification>(Push);
            MessagingCenter.Subscribe<Page, AlertArguments>(Alertas, Page.AlertSignalName, (page, alerta) =>
            {
                Console.WriteLine($"Alerta: {alerta.Title}: {alerta.Message} [{alerta.Accept}]");
                lock (Alertas)
                {
                    Alertas.Add(alerta);
                }
                // Answers every alert with true at once, so DisplayAlert never waits here; on a
                // device it waits for the user's choice.
                alerta.SetResult(true);
            });
            new PushNotificationHelper().OnTokenGeneration(Push.Token);
        }

        public static App Abrir()
        {
            var app = new App();
            Mostrar(app);
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Mostrar(app);
                }
            };
            app.SendStart();
            return app;
        }

        private static void Mostrar(App app)
        {
            app.MainPage.IsPlatformEnabled = true;
            Console.WriteLine("Página: " + app.MainPage.GetType().Name);
        }

        public static void Main()
        {
            Iniciar();
            Abrir();
            while (Console.ReadLine() != null)
            {
            }
        }
    }

    public class PushNotification : IPushNotification
    {
        public string Token { get; } = Guid.NewGuid().ToString("N");

        public string GetToken()
        {
            return Token;
        }
    }

    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    // The app's own file store (UriImageSource keeps its cache there), in a folder of the user's.
    public class IsolatedStorageFile : IIsolatedStorageFile
    {
        private static readonly string Raiz =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".formshost");

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Path.Combine(Raiz, path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(Raiz, path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(Raiz, path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) =>
            Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(Raiz, path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
            OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Path.Combine(Raiz, path), mode, access, share));
    }

    public class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            // Runs the action at once on the calling thread, whereas a device platform posts it to
            // the UI thread.
            action();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            // The callback runs on a thread-pool thread, not on the UI thread as it would on a
            // device.
            timer = new Timer(_ =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }, null, interval, interval);
        }

        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine("Abrir: " + uri);
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            // A size computed from the enum value rather than the device's font metrics; Default
            // gives 14.
            return size == NamedSize.Default ? 14 : 8 + 2 * (int)size;
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        /// <summary>
        /// Throws, whereas a device platform fetches the stream over the network.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorageFile();

        public void QuitApplication() => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            throw new NotSupportedException();
    }
}
