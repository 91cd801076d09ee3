/*
 * Keeps a map from app package name to the name of its default keyboard layout script, stored on
 * disk as one JSON object in the key-map directory, and forwards script loading, release and UI
 * activation to the VideoContainer. init must run first to fill the map from the file; after that
 * each set or remove changes the map and rewrites the whole file at once. While
 * SettingConfig.isExpanding() is true, every get, has, set and remove uses the key packageName +
 * "/large", so expanded and normal modes keep separate defaults for the same app.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.IO;
using SmartCastStudio.velvilix.mainwindow;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;
using SmartCastStudio.velvilix.devicemanager.Device;

namespace SmartCastStudio.velvilix.keyboardmanager
{
    public class KeyboardManager
    {
        VideoContainer mVideoContainer;

        public enum Mode { MODE_EDIT, MODE_GAME }//编辑模式和游戏模式

        const string keyboardmapFileName = "keyboardmap";//默认布局配置文件名称
        DevicePackageInfo mDevicePackageInfo;
        /// <summary>
        /// Key is the package name, possibly with the "/large" suffix; value is the script name.
        /// Filled by loadFromFile and mirrored to disk by saveToFile.
        /// </summary>
        Dictionary<string, string> mKeyboardMap = new Dictionary<string, string>();

        public KeyboardManager(VideoContainer videoContainer)
        {
            this.mVideoContainer = videoContainer;
        }

        internal void init()
        {
            loadFromFile();
        }

        public void LoadScript(string packageName, string scriptName, bool edit)
        {
            mVideoContainer.loadScript(packageName, scriptName, edit);
        }


        internal void releaseScript()
        {
            mVideoContainer.releaseScript();
        }

        //应用包名
        public string getDefaultKeyboard(string packageName)
        {
            if (SettingConfig.isExpanding())
            {
                packageName = packageName + "/large";
            }

            // Example: package "pkg" in expanding mode looks up "pkg/large"; if that key is absent
            // or maps to an empty string, the method returns "keyboard1".
            mKeyboardMap.TryGetValue(packageName, out string scriptName);

            if (string.IsNullOrEmpty(scriptName))
            {
                scriptName = "keyboard1"; //默认使用keyboard1
            }

            return scriptName;
        }


        internal bool hasDefaultKeyboard(string packageName)
        {
            if (SettingConfig.isExpanding())
            {
                packageName = packageName + "/large";
            }
            // Only checks that the key exists, so an entry with an empty value still returns true
            // even though getDefaultKeyboard would fall back to "keyboard1" for it.
            return mKeyboardMap.ContainsKey(packageName);
        }

        //用于加载默认布局
        private void loadFromFile()
        {
            // Cleared first so a reload replaces the entries instead of merging them; if the file
            // is missing, the map stays empty.
            mKeyboardMap.Clear();
            string keyboardmap = Path.Combine(KeyMap.getKeyMapPath(""), keyboardmapFileName);
            if (!File.Exists(keyboardmap))
            {
                LoggerUtils.Debug("keybroadmap not exist, so return. " + keyboardmap);
                return;
            }
            string config = File.ReadAllText(keyboardmap);
            using JsonDocument document = JsonDocument.Parse(config);
            JsonElement root = document.RootElement;
            foreach (JsonProperty property in root.EnumerateObject())
            {
                if (LoggerUtils.RecordLog)
                {
                    LoggerUtils.Debug("key:" + property.Name + ", value:" + property.Value.ToString());
                }
                // A string value is stored as its text; any other JSON value is stored as its raw
                // JSON. If a name repeats, the later value wins.
                mKeyboardMap[property.Name] = property.Value.ToString();
            }
        }

        //这个方法用于保存默认布局
        public void saveToFile()
        {
            string filePath = Path.Combine(KeyMap.getKeyMapPath(""), keyboardmapFileName);

            // The file is rebuilt from the whole in-memory map, so entries removed from the map
            // disappear from disk as well.
            JsonObject obj = new JsonObject();
            foreach (KeyValuePair<string, string> kv in mKeyboardMap)
            {
                obj[kv.Key] = kv.Value;
            }
            string config = obj.ToString();
            if (LoggerUtils.RecordLog)
            {
                LoggerUtils.Debug("write to keyboardmap:" + config);
            }
            File.WriteAllText(filePath, config, Encoding.UTF8);
        }


        public void Exit()//退出对应该界面
        {
            LoggerUtils.Debug("key board manager exit");

            // Hides the game key widget and closes its settings only when it exists and has not
            // been disposed.
            if (mVideoContainer.GetGameKeyContainerWidget() != null && !mVideoContainer.GetGameKeyContainerWidget().IsDisposed)
            {
                mVideoContainer.GetGameKeyContainerWidget().Hide();
                mVideoContainer.GetGameKeyContainerWidget().closeSetting();
            }
        }

        public void Activite()
        {
            if (mVideoContainer.GetGameKeyContainerWidget() != null)
            {
                mVideoContainer.GetGameKeyContainerWidget().Activate();
            }
            if (mVideoContainer != null)
            {
                mVideoContainer.ActiviteVerticalPanel();
            }
        }

        //设置应用默认加载布局
        internal void setDefaultKeyboard(string packageName, string scriptName)
        {
            if (SettingConfig.isExpanding())
            {
                packageName = packageName + "/large";
            }
            // The indexer adds a new entry or replaces an existing one; the file is saved right
            // away.
            mKeyboardMap[packageName] = scriptName;
            saveToFile();
        }

        internal void removeDefaultKeyboard(string packageName)
        {
            if (SettingConfig.isExpanding())
            {
                packageName = packageName + "/large";
            }
            // Removing a key that is not present does nothing, but the file is still rewritten.
            mKeyboardMap.Remove(packageName);
            saveToFile();
        }

        internal void setDevicePackageInfo(DevicePackageInfo devicePackageInfo)
        {
            // Only stored here for later reads through getDevicePackageInfo.
            mDevicePackageInfo = devicePackageInfo;
        }


        internal DevicePackageInfo getDevicePackageInfo()
        {
            return mDevicePackageInfo;
        }

        internal void sendBuryPointText(string finalString)
        {
            mVideoContainer.sendBuryPointText(finalString);
        }
    }
}
