/*
 * Code-behind for a page that loads its XAML, shows a development-mode notice when the server URL
 * contains "dev", then binds the page to its view model.
 */
using SolleRo.ViewModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

namespace SolleRo.View
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelecionarUsuario : ContentPageExt
    {
        /// <summary>
        /// construtor da página
        /// </summary>
        public SelecionarUsuario()
        {
            // Must run first, because it creates the named verificadorModoDev element that the
            // next lines use.
            InitializeComponent();
            // The match is case-sensitive, so "Dev" in the URL shows no notice.
            if (GlobalSettings.WebServerUrl.Contains("dev"))
            {
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            }

            BindingContext = new SelecionarUsuarioViewModel();

        }


    }
}
