/*
 * Popup that shows a server message, with buttons chosen by the message's flags. Atualizar shows
 * an update button that opens this app's store listing in the browser, built from its package
 * name. Continua shows a close button.
 */
using System;
using SolleRo.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolleRo.Popup
{
    using Rg.Plugins.Popup.Pages;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WsMessagePopup : PopupPage
    {
        private readonly WsMessage _wsMessage;

        public WsMessagePopup(WsMessage wsMessage)
        {
            InitializeComponent();
            lblMsg.Text = wsMessage.Mensagem;
            _wsMessage = wsMessage;
            this.btnAtualizar.IsVisible = wsMessage.Atualizar;
            this.btnFechar.IsVisible = wsMessage.Continua;

        }
        private async void btnAtualizar_Clicked(object sender, EventArgs e)
        {
            await Browser.OpenAsync("https://play.google.com/store/apps/details?id=" + AppInfo.PackageName);
        }

        private void btnFechar_Clicked(object sender, EventArgs e)
        {
            // Checked again so that a message which forbids continuing keeps the popup open.
            if (_wsMessage.Continua)
                PopupNavigation.PopAsync();
        }
    }

}
