// Stand-in for Rg.Plugins.Popup's PopupNavigation (the library is not served here): keeps the stack of open popups.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        private static readonly List<PopupPage> Pilha = new List<PopupPage>();

        public static IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (Pilha)
                {
                    return Pilha.ToList();
                }
            }
        }

        public static Task PushAsync(PopupPage page, bool animate = true)
        {
            lock (Pilha)
            {
                // Only records the page: nothing is drawn and the animate flag is ignored, unlike
                // the library, which shows and animates the popup.
                Pilha.Add(page);
            }
            return Task.CompletedTask;
        }

        public static Task PopAsync(bool animate = true)
        {
            lock (Pilha)
            {
                if (Pilha.Count > 0)
                {
                    Pilha.RemoveAt(Pilha.Count - 1);
                }
            }
            return Task.CompletedTask;
        }

        public static Task PopAllAsync(bool animate = true)
        {
            lock (Pilha)
            {
                Pilha.Clear();
            }
            return Task.CompletedTask;
        }
    }
}
