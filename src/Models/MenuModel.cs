/*
 * Menu entry read from server JSON, with a group number, an order number and nested child entries.
 */
using System;
using System.Collections.Generic;
using SolleRo.Services;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace SolleRo.Models
{
    public class MenuModel
    {
        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("grupo")]
        public int Grupo { get; set; }

        [JsonProperty("ordem")]
        public int Ordem { get; set; }

        /// <summary>
        /// The stMenu array holds child entries of the same shape, so menus can nest to any depth.
        /// </summary>
        [JsonProperty("stMenu")]
        public List<MenuModel> Submenu { get; set; }

        public Action ActionCommand { get; set; }
    }
}
