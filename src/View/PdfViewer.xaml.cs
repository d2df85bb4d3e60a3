/*
 * Shows a document from a URL in the page's web view, picking a hosted online viewer by file
 * extension.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolleRo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfViewer : ContentPage
    {
        public PdfViewer(string url)
        {
            InitializeComponent();
            // The extension keeps its leading dot and is matched case-sensitively, so "report.PDF"
            // falls to the default case.
            switch (System.IO.Path.GetExtension(url))
            {
                case ".doc":
                case ".docx":
                case ".ppt":
                case ".pptx":
                case ".xls":
                case ".xlsx":
                    // Escaping the whole URL keeps its own query string inside the src parameter.
                    PdfwebView.Source = "https://view.officeapps.live.com/op/view.aspx?src=" + System.Uri.EscapeDataString(url);
                    break;
                case ".pdf":
                    PdfwebView.Source = "https://docs.google.com/a/viewer-host.example/viewer?url=" + System.Uri.EscapeDataString(url);
                    break;
                default:
                    // Any other extension, or none, loads the URL directly.
                    PdfwebView.Source = url;
                    break;
            }
        }
    }
}
