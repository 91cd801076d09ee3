using System.Globalization;
using System.Resources;

namespace SmartCastStudio.velvilix.commonutil
{
    /// <summary>
    /// The program's string table (Properties/Strings.resx), looked up in the UI culture.
    /// </summary>
    public static class ResourceCulture
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("SmartCastStudio.Properties.Strings", typeof(ResourceCulture).Assembly);

        public static string GetString(string key)
        {
            return resourceManager.GetString(key, CultureInfo.CurrentUICulture) ?? key;
        }
    }
}
