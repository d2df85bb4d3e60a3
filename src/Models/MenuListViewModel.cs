using System.Collections.ObjectModel;

namespace SolleRo.Models
{
    /// <summary>
    /// Menu items of one group, named by NomeGroup, for grouped lists.
    /// </summary>
    public class MenuListViewModel : ObservableCollection<MenuModel>
    {
        public string NomeGroup;
    }
}
