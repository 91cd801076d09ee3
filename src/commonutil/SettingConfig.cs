using System;
using System.Globalization;
using System.IO;
using System.Text.Json.Nodes;
using System.Windows.Forms;

namespace SmartCastStudio.velvilix.commonutil
{
    /// <summary>
    /// The user's settings, kept as one JSON object in settings.json under the user's application
    /// data folder and written at each change; and the state the phone reports, kept in memory.
    /// </summary>
    public static class SettingConfig
    {
        public static bool isReInitFilter = false;
        public static int audioEffectStepIndex = 0;

        private static readonly object fileLock = new object();
        private static JsonObject settings = load();

        public static string settingPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SmartCastStudio", "settings.json");
        }

        private static JsonObject load()
        {
            try
            {
                if (File.Exists(settingPath()))
                {
                    return JsonNode.Parse(File.ReadAllText(settingPath())) as JsonObject ?? new JsonObject();
                }
            }
            catch (Exception e)
            {
                LoggerUtils.Error("read settings error:" + e.Message);
            }
            return new JsonObject();
        }

        public static T get<T>(string key, T defaultValue)
        {
            lock (fileLock)
            {
                JsonNode node = settings[key];
                return node == null ? defaultValue : node.GetValue<T>();
            }
        }

        public static void set<T>(string key, T value)
        {
            lock (fileLock)
            {
                settings[key] = JsonValue.Create(value);
                Directory.CreateDirectory(Path.GetDirectoryName(settingPath()));
                File.WriteAllText(settingPath(), settings.ToJsonString());
            }
        }

        #region 用户设置
        public static bool isExpanding() { return get("expanding", false); }
        public static void setExpanding(bool value) { set("expanding", value); }

        public static bool singleWindow() { return get("singleWindow", true); }
        public static void setSingleWindow(bool value) { set("singleWindow", value); }

        public static bool isAnchorMode() { return get("anchorMode", false); }
        public static void setAnchorMode(bool value) { set("anchorMode", value); }

        public static bool isHightFps() { return get("highFps", false); }
        public static void setHightFps(bool value) { set("highFps", value); }

        public static bool isShowFps() { return get("showFps", false); }
        public static void setShowFps(bool value) { set("showFps", value); }

        public static bool isFpsControl() { return get("fpsControl", false); }
        public static void setFpsControl(bool value) { set("fpsControl", value); }

        public static bool isAutoConnected() { return get("autoConnected", true); }
        public static void setAutoConnected(bool value) { set("autoConnected", value); }

        public static bool isPrivacyed() { return get("privacy", false); }
        public static void setPrivacyType(bool value) { set("privacy", value); }

        /// <summary>0 none, 1 system and microphone, 2 system, 3 microphone.</summary>
        public static int getAudioSourceValue() { return get("audioSource", 2); }
        public static void setAudioSourceValue(int value) { set("audioSource", value); }

        public static int getDisplayQuaValue() { return get("displayQuality", 0); }
        public static void setDisplayQuaValue(int value) { set("displayQuality", value); }

        public static int getAudioEffect() { return get("audioEffect", 0); }
        public static void setAudioEffect(int value) { set("audioEffect", value); }

        /// <summary>Track bar values, 0..100.</summary>
        public static int getKeyboardAlphaValue() { return get("keyboardAlpha", 50); }
        public static void setKeyboardAlphaValue(int value) { set("keyboardAlpha", value); }

        public static int getMouseSensitivityValue() { return get("mouseSensitivity", 50); }
        public static void setMouseSensitivityValue(int value) { set("mouseSensitivity", value); }

        public static bool isHuntingMode() { return get("huntingMode", false); }
        public static void openHuntingMode(bool value) { set("huntingMode", value); }

        public static string getRecordPath()
        {
            return get("recordPath", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), "SmartCastStudio"));
        }
        public static void setRecordPath(string value) { set("recordPath", value); }

        /// <summary>Compared with Utils.LanguageType: 0 Chinese, 1 English.</summary>
        public static int language()
        {
            return get("language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? 0 : 1);
        }

        /// <summary>Update check: the local tool and config versions, as "x.y.z".</summary>
        public static string getToolVersion(string toolVersion)
        {
            return get("toolVersion", new Version(Application.ProductVersion).ToString(3));
        }

        public static string getConfigVersion(string toolVersion)
        {
            return get("configVersion", "1.0.0");
        }
        #endregion

        #region 本地状态
        private static bool screenDimOff;
        private static bool recoding;
        private static bool closing;

        public static bool isScreenDimOff() { return screenDimOff; }
        public static void setScreenDimOff(bool value) { screenDimOff = value; }

        public static bool isRecoding() { return recoding; }
        public static void setRecoding(bool value) { recoding = value; }

        /// <summary>Set when a change needs the connection closed and made again.</summary>
        public static bool isClosing() { return closing; }
        public static void setClosing(bool value) { closing = value; }
        #endregion

        #region 手机上报的状态
        private static JsonObject phoneInfo = new JsonObject();
        private static string currentPackageName = "";
        private static bool isGame;

        /// <summary>Takes the phone's info report; an empty object clears it on disconnect.</summary>
        public static void setPhoneInfo(JsonObject info)
        {
            phoneInfo = info;
        }

        private static bool phone(string key)
        {
            JsonNode node = phoneInfo[key];
            return node != null && node.GetValue<bool>();
        }

        public static void setCurrentPackage(string packageName, bool game)
        {
            currentPackageName = packageName ?? "";
            isGame = game;
        }

        public static string getCurrentPackageName() { return currentPackageName; }
        public static bool getIsGame() { return isGame; }
        public static bool isScreenOff() { return phone("screenOff"); }
        public static bool isSmallMirror() { return phone("smallMirror"); }
        public static string getUsbType() { return (string)phoneInfo["usbType"] ?? ""; }
        public static bool isSupportSuperFast() { return phone("superFast"); }
        public static bool isSupportFpsLimitFeature() { return phone("fpsLimit"); }
        public static bool isSupportVideoAndAudioFeature() { return phone("videoAndAudio"); }
        public static bool isShowAudioView() { return phone("showAudioView"); }
        public static bool isSupportAudioEffectFeature() { return phone("audioEffect"); }
        public static bool isSupportHighFPS() { return phone("highFps"); }
        public static bool isShowFPSViewFromPhone() { return phone("showFps"); }
        public static bool isSupportPrivacyedMode() { return phone("privacy"); }
        public static bool isSupportHeadSetEffect() { return phone("headSetEffect"); }
        public static bool isSupportDtsEffect() { return phone("dtsEffect"); }
        #endregion
    }
}
