/*
 * Main app page: the menu as the master and a WebView inside a NavigationPage as the detail.
 */
using Xamarin.Forms;

namespace SolleRo.View
{
    public class MasterPageView : MasterDetailPage
    {
        public MasterPageView()
        {
            Master = new MasterMenu();
            Detail = new NavigationPage(new WebView());
        }
    }
}
