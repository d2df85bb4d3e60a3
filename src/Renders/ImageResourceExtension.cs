/*
 * XAML markup extension that turns its Source string into an image loaded from an embedded
 * resource of this assembly.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolleRo.Renders
{
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
        }
    }
}
