using System.Linq;
using SolleRo.Helpers;
using SolleRo.Models;

namespace SolleRo.View
{
    public static class MasterPage
    {
        // The row that LoginServices.UsuarioLogado keeps, the only one in the table.
        public static UsuarioLoginModel UsuarioLogin =>
            DatabaseHelper.GetConnection().Table<UsuarioLoginModel>().FirstOrDefault();

        public static class MasterPageViewModel
        {
            public static Usuario UsuarioAtualAcesso { get; set; }
        }
    }
}
