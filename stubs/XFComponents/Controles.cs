// Stand-in for XFComponents' controls (the library is not served here): the page, list, icon button and icon
// extension that the app's XAML uses.
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFComponents.Ext
{
    public class ContentPageExt : ContentPage
    {
    }

    public class ListView : Xamarin.Forms.ListView
    {
        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(ListView));

        public ICommand ItemTappedCommand
        {
            get { return (ICommand)GetValue(ItemTappedCommandProperty); }
            set { SetValue(ItemTappedCommandProperty, value); }
        }

        public ListView()
        {
            ItemTapped += (sender, e) => ItemTappedCommand?.Execute(e.Item);
        }
    }

    public class IconButton : Image
    {
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(IconButton));

        public static readonly BindableProperty TappedCommandParametersProperty =
            BindableProperty.Create(nameof(TappedCommandParameters), typeof(object), typeof(IconButton));

        public ICommand TappedCommand
        {
            get { return (ICommand)GetValue(TappedCommandProperty); }
            set { SetValue(TappedCommandProperty, value); }
        }

        public object TappedCommandParameters
        {
            get { return GetValue(TappedCommandParametersProperty); }
            set { SetValue(TappedCommandParametersProperty, value); }
        }

        public IconButton()
        {
            var toque = new TapGestureRecognizer();
            toque.Tapped += (sender, e) => TappedCommand?.Execute(TappedCommandParameters);
            GestureRecognizers.Add(toque);
        }
    }

    public class IconExtension : IMarkupExtension<ImageSource>
    {
        public string Icon { get; set; }

        public string Color { get; set; }

        public ImageSource ProvideValue(IServiceProvider serviceProvider)
        {
            return ImageSource.FromFile($"{Icon}_{Color}.png");
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
