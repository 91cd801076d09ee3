namespace SmartCastStudio.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The program's images and its log settings (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SmartCastStudio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// log4net's configuration, used when no LogSettings.config lies beside the program.
        /// </summary>
        internal static string LogSettings
        {
            get { return ResourceManager.GetString("LogSettings", Culture); }
        }

        internal static Bitmap back
        {
            get { return (Bitmap)ResourceManager.GetObject("back", Culture); }
        }

        internal static Bitmap button_select_bg
        {
            get { return (Bitmap)ResourceManager.GetObject("button_select_bg", Culture); }
        }

        internal static Bitmap cancel_bn_bg
        {
            get { return (Bitmap)ResourceManager.GetObject("cancel_bn_bg", Culture); }
        }

        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close", Culture); }
        }

        internal static Bitmap close_bn_bg
        {
            get { return (Bitmap)ResourceManager.GetObject("close_bn_bg", Culture); }
        }

        internal static Bitmap galbevo_lib
        {
            get { return (Bitmap)ResourceManager.GetObject("galbevo_lib", Culture); }
        }

        internal static Bitmap home
        {
            get { return (Bitmap)ResourceManager.GetObject("home", Culture); }
        }

        internal static Bitmap keyboard
        {
            get { return (Bitmap)ResourceManager.GetObject("keyboard", Culture); }
        }

        internal static Bitmap loading
        {
            get { return (Bitmap)ResourceManager.GetObject("loading", Culture); }
        }

        internal static Bitmap logo
        {
            get { return (Bitmap)ResourceManager.GetObject("logo", Culture); }
        }

        internal static Bitmap max_window
        {
            get { return (Bitmap)ResourceManager.GetObject("max_window", Culture); }
        }

        internal static Bitmap min_window
        {
            get { return (Bitmap)ResourceManager.GetObject("min_window", Culture); }
        }

        internal static Bitmap normal_setting
        {
            get { return (Bitmap)ResourceManager.GetObject("normal_setting", Culture); }
        }

        internal static Bitmap operation_setting
        {
            get { return (Bitmap)ResourceManager.GetObject("operation_setting", Culture); }
        }

        internal static Bitmap push_button
        {
            get { return (Bitmap)ResourceManager.GetObject("push_button", Culture); }
        }

        internal static Bitmap recent
        {
            get { return (Bitmap)ResourceManager.GetObject("recent", Culture); }
        }

        internal static Bitmap record_folder
        {
            get { return (Bitmap)ResourceManager.GetObject("record_folder", Culture); }
        }

        internal static Bitmap record_setting
        {
            get { return (Bitmap)ResourceManager.GetObject("record_setting", Culture); }
        }

        internal static Bitmap reset_fullScreen
        {
            get { return (Bitmap)ResourceManager.GetObject("reset_fullScreen", Culture); }
        }

        internal static Bitmap scale_big_window
        {
            get { return (Bitmap)ResourceManager.GetObject("scale_big_window", Culture); }
        }

        internal static Bitmap scale_window
        {
            get { return (Bitmap)ResourceManager.GetObject("scale_window", Culture); }
        }

        internal static Bitmap scanner_device_background
        {
            get { return (Bitmap)ResourceManager.GetObject("scanner_device_background", Culture); }
        }

        internal static Bitmap screendim_off
        {
            get { return (Bitmap)ResourceManager.GetObject("screendim_off", Culture); }
        }

        internal static Bitmap screendim_on
        {
            get { return (Bitmap)ResourceManager.GetObject("screendim_on", Culture); }
        }

        internal static Bitmap setting_bg
        {
            get { return (Bitmap)ResourceManager.GetObject("setting_bg", Culture); }
        }

        internal static Bitmap settings
        {
            get { return (Bitmap)ResourceManager.GetObject("settings", Culture); }
        }

        internal static Bitmap sliderBar
        {
            get { return (Bitmap)ResourceManager.GetObject("sliderBar", Culture); }
        }

        internal static Bitmap update_version
        {
            get { return (Bitmap)ResourceManager.GetObject("update_version", Culture); }
        }

        internal static Bitmap usb2_0
        {
            get { return (Bitmap)ResourceManager.GetObject("usb2_0", Culture); }
        }

        internal static Bitmap usb3_0
        {
            get { return (Bitmap)ResourceManager.GetObject("usb3_0", Culture); }
        }

        internal static Bitmap usb3_1
        {
            get { return (Bitmap)ResourceManager.GetObject("usb3_1", Culture); }
        }

        internal static Bitmap usbConnected
        {
            get { return (Bitmap)ResourceManager.GetObject("usbConnected", Culture); }
        }

        internal static Bitmap video_icon
        {
            get { return (Bitmap)ResourceManager.GetObject("video_icon", Culture); }
        }

        internal static Bitmap video_recording
        {
            get { return (Bitmap)ResourceManager.GetObject("video_recording", Culture); }
        }

        internal static Bitmap waring
        {
            get { return (Bitmap)ResourceManager.GetObject("waring", Culture); }
        }
    }
}
