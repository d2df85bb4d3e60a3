/*
 * Helpers that reach into the current page tree: one drives the in-app web view to a route, and
 * the other returns the main page's navigation stack.
 */
using SolleRo.Models;
using SolleRo.Services;
using SolleRo.View;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using XFComponents.Ext;

namespace SolleRo.Helpers
{
    public class NavigationHelper
    {
        private static readonly LoginServices LoginService = DependencyService.Get<LoginServices>();
        private static readonly PopupManager _popupManager = DependencyService.Get<PopupManager>();

        public static void NavigationWebPage(string page)
        {
            var master = (MasterPageView)Application.Current.MainPage;
            // Requires the main page to be a MasterPageView whose detail NavigationPage is showing
            // the app's WebView page; otherwise a cast throws.
            var web = ((SolleRo.View.WebView)((NavigationPage)master.Detail).CurrentPage).FindByName<Xamarin.Forms.WebView>("WebViewUi");

            // For page "perfil" this builds navigation.to('perfil');, which the loaded web content
            // must define.
            var js = $"navigation.to('{page}');";

            web.Eval(js);
            // Closes the side menu after navigating.
            master.IsPresented = false;
        }

        public static INavigation Navigation()
        {
            return Application.Current.MainPage.Navigation;
        }
    }
}
