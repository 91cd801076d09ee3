using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using QRCoder;

namespace SmartCastStudio.velvilix.commonutil
{
    public static class Utils
    {
        public enum WarningType { TYPE_WIRELESS_WARNING, TYPE_WIRED_WARNING }

        public enum ConnectDeviceType { TYPE_WIRELESS_DEVICE, TYPE_WIRED_DEVICE }

        public enum LanguageType { TYPE_CN, TYPE_EN }

        public static Size computerScreenSize()
        {
            return Screen.PrimaryScreen.Bounds.Size;
        }

        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// The image turned clockwise by angle degrees about its centre, on a canvas of the same size.
        /// </summary>
        public static Bitmap rotateImage(Bitmap image, int angle)
        {
            Bitmap rotated = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(rotated))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.TranslateTransform(image.Width / 2f, image.Height / 2f);
                g.RotateTransform(angle);
                g.TranslateTransform(-image.Width / 2f, -image.Height / 2f);
                g.DrawImage(image, 0, 0, image.Width, image.Height);
            }
            return rotated;
        }

        /// <summary>
        /// A QR code of text, size pixels square.
        /// </summary>
        public static Image QRcode(string text, int size)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            {
                byte[] png = new PngByteQRCode(data).GetGraphic(4);
                using (Image code = Image.FromStream(new MemoryStream(png)))
                {
                    return new Bitmap(code, size, size);
                }
            }
        }

        /// <summary>
        /// This PC's address and wireless port, "host:port", as the QR code and the connect string
        /// carry it. The host is the wirelessHost setting, else the first IPv4 address that is up.
        /// </summary>
        public static string createWirelessString()
        {
            string host = SettingConfig.get("wirelessHost", "");
            if (string.IsNullOrEmpty(host))
            {
                host = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Select(a => a.Address)
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? IPAddress.Loopback.ToString();
            }
            return host + ":" + SettingConfig.get("wirelessPort", 40011);
        }

        /// <summary>
        /// The expanded (wide) view is offered for games.
        /// </summary>
        public static bool isSupportExpanding()
        {
            return SettingConfig.getIsGame();
        }

        /// <summary>
        /// Hunting mode is offered for the game in front.
        /// </summary>
        public static bool isShooterGame()
        {
            return SettingConfig.getIsGame();
        }

        #region 版本检查
        public static string getPostUrl()
        {
            return SettingConfig.get("updateUrl", "");
        }

        public static string getCallerPara(string toolVersion)
        {
            return "{\"tool_version\":\"" + toolVersion + "\",\"app_id\":\"" + getAppId() + "\"}";
        }

        public static string getAppId()
        {
            return SettingConfig.get("appId", "");
        }

        public static string getAppKey()
        {
            return SettingConfig.get("appKey", "");
        }

        /// <summary>
        /// AES-CBC decryption of base64 text with the given key and IV (UTF-8 bytes).
        /// </summary>
        public static string Decrypt(string text, string key, string iv)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv.PadRight(16).Substring(0, 16))))
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
        #endregion
    }
}
