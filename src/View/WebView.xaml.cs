/*
 * Shows a web page inside the app and decides where each navigation goes: galremex pages load in
 * place, galremex document links open in a PdfViewer page, and other hosts or media files open in
 * the system browser. Popups are closed after each page loads.
 */
using System;
using System.IO;
using SolleRo.ViewModel;
using XFComponents.Ext;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolleRo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebView : ContentPage
    {
        readonly PopupManager _popupManager;

        public WebView()
        {
            InitializeComponent();
            BindingContext = new WebViewModel();
            _popupManager = DependencyService.Get<PopupManager>();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back button, so it never leaves this page.
            return true;
        }

        private void WebViewUi_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // Example: a galremex URL ending in .pdf passes both checks and opens in PdfViewer,
            // while a galremex .html page stays in the web view.
            var extension = Path.GetExtension(e.Url);

            // Ignorando opções de PDF e Documentos para abrir como Iframe no App webview
            if (!(extension == ".pdf" || extension == ".doc" || extension == ".docx" ||
                extension == ".ppt" || extension == ".pptx" || extension == ".xls" ||
                extension == ".xlsx" || extension == ".mp3" || extension == ".mp4" ||
                extension == ".ogg" || extension == ".avi" || extension == ".mov" ||
                !e.Url.Contains("galremex"))) return;
            
            // URLs containing navigation.to keep loading in the web view, even when they are not
            // on galremex.
            if (e.Url.Contains("navigation.to")) return;
            e.Cancel = true;

            if (!e.Url.Contains("galremex") || extension == ".mp3" || extension == ".mp4" || extension == ".ogg" ||
                extension == ".avi" || extension == ".mov")
            {
                AbrirPaginaNoNavegador(e.Url);
                return;
            }

            Navigation.PushAsync(new PdfViewer(e.Url));
        }

        private async void AbrirPaginaNoNavegador(string url)
        {
            await Xamarin.Essentials.Browser.OpenAsync(url, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
        }

        private void WebViewUi_OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            _popupManager.CloseAllPopup();
        }
    }
}
