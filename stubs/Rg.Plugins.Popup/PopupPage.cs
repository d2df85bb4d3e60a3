// Stand-in for Rg.Plugins.Popup's PopupPage (the library is not served here): a page shown over the current one.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;
    }
}
