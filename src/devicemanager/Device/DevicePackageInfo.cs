namespace SmartCastStudio.velvilix.devicemanager.Device
{
    /// <summary>
    /// The app in front on the phone, as the phone reports it.
    /// </summary>
    public class DevicePackageInfo
    {
        public string packageName { get; set; }

        public bool isGame { get; set; }

        public DevicePackageInfo(string packageName, bool isGame)
        {
            this.packageName = packageName;
            this.isGame = isGame;
        }
    }
}
