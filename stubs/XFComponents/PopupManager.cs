// Stand-in for XFComponents' PopupManager (the library is not served here): a loading popup over the page.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace XFComponents.Ext
{
    public class PopupManager
    {
        public Task LoadingPopup(string text)
        {
            var popup = new PopupPage
            {
                Content = new StackLayout
                {
                    Children = { new Label { Text = text }, new ActivityIndicator { IsRunning = true } }
                }
            };
            return PopupNavigation.PushAsync(popup);
        }

        public void ClosePopup()
        {
            PopupNavigation.PopAsync();
        }

        public void CloseAllPopup()
        {
            PopupNavigation.PopAllAsync();
        }
    }
}
