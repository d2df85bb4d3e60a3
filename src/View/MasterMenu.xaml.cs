/*
 * Builds a XAML-compiled page whose bindings resolve against a new menu view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

namespace SolleRo.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterMenu : ContentPage
	{		
		public MasterMenu()
		{
			InitializeComponent();

            // Each page instance gets its own view model; child elements inherit this binding
            // context.
            BindingContext = new ViewModel.MenuViewModel();
        }
	}
}
