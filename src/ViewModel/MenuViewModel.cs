/*
 * Fills the side menu with items from the web service's ListarMenu call, followed by a local Sair
 * entry; tapping an item runs its ActionCommand if it has one, and otherwise opens its Url through
 * NavigationHelper.
 */
using System.Collections.Generic;
using SolleRo.Helpers;
using SolleRo.Models;
using SolleRo.Services;
using SolleRo.View;
using Xamarin.Forms;

namespace SolleRo.ViewModel
{
    public class MenuViewModel
    {
        /// <summary>
        /// Read once when the view model is built; a later change to UsuarioAtualAcesso is not seen
        /// here.
        /// </summary>
        public Usuario Usuario { get; } = MasterPage.MasterPageViewModel.UsuarioAtualAcesso;

        public MenuListViewModel Menu { get; } = new MenuListViewModel();

        public Command<MenuModel> CmdOpenPage { get; }

        public MenuViewModel()
        {
            CmdOpenPage = new Command<MenuModel>(AbrirPagina);
            // CarregarMenu is async void, so the constructor returns before the items arrive and
            // Menu fills in later.
            CarregarMenu();
        }

        private async void CarregarMenu()
        {
            var itens = await DependencyService.Get<HttpClientHelper>()
                .GetDataAsync<List<MenuModel>>("menu", "ListarMenu");

            // A null reply counts as an empty list, so in that case the menu holds only Sair.
            foreach (var item in itens ?? new List<MenuModel>())
            {
                Menu.Add(item);
            }
            Menu.Add(new MenuModel { Nome = "Sair", ActionCommand = Sair });
        }

        private static void Sair()
        {
            LoginServices.LogoutUser();
            Application.Current.MainPage = new SelecionarUsuario();
        }

        private static void AbrirPagina(MenuModel menu)
        {
            if (menu.ActionCommand != null)
            {
                menu.ActionCommand();
            }
            else
            {
                NavigationHelper.NavigationWebPage(menu.Url);
            }
        }
    }
}
