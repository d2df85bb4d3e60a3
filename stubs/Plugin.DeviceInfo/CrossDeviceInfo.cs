// Stand-in for Xam.Plugin.DeviceInfo (not served here): the device's details, read from this machine.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Unknown,
        Android,
        iOS,
        Windows,
        macOS,
        Linux
    }
}

namespace Plugin.DeviceInfo
{
    public class CrossDeviceInfo
    {
        public static CrossDeviceInfo Current { get; } = new CrossDeviceInfo();

        public string Model => RuntimeInformation.OSDescription;

        public string Version => Environment.OSVersion.Version.ToString();

        /// <summary>
        /// Reads this machine's OS, so it never gives Android or iOS, unlike the plugin running on
        /// a phone.
        /// </summary>
        public Platform Platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? Platform.Linux
            : RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? Platform.Windows
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? Platform.macOS
            : Platform.Unknown;

        public string AppBuild => Assembly.GetEntryAssembly()?.GetName().Version.ToString();

        public string Id => Environment.MachineName;
    }
}
