/*
 * Login request body sent by LoginServices. It carries the user's credentials and push token, plus
 * details that identify the app install and device.
 */
using System;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;

namespace SolleRo.Models
{
    public class LoginModel
    {
        [JsonProperty("usuario")]
        public string Usuario { get; set; }

        [JsonProperty("senha")]
        public string Senha { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// Json.NET writes enums as their numeric value unless a string converter is configured, so
        /// the platform is sent as a number.
        /// </summary>
        [JsonProperty("platform")]
        public Platform Platform { get; set; }

        [JsonProperty("build")]
        public string Build { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Device fields are filled here. Callers set Usuario, Senha and Token through an object
        /// initializer, which runs after this constructor, so those values are not overwritten.
        /// </summary>
        public LoginModel()
        {
            Uuid = SettingsKeys.UuidApp;
            Model = CrossDeviceInfo.Current.Model;
            Version = CrossDeviceInfo.Current.Version;
            Platform = CrossDeviceInfo.Current.Platform;
            Build = CrossDeviceInfo.Current.AppBuild;
            DeviceId = CrossDeviceInfo.Current.Id;
        }
    }
}
