/*
 * Row data for a text cell: two strings, its menu entry and a command that takes that entry.
 */
using Xamarin.Forms;

namespace SolleRo.Models
{
    public class TextCellModel
    {
        public string Text { get; set; }

        public string Details { get; set; }

        public MenuModel Menu { get; set; }

        public Command<MenuModel> Cmd { get; set; }
    }
}
