using System.Drawing;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.devicemanager.Device;
using SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap;
using SmartCastStudio.velvilix.keyboard;
using SmartCastStudio.velvilix.keyboardmanager;

namespace SmartCastStudio.velvilix.mainwindow
{
    /// <summary>
    /// The key-mapping overlay of the video area: what KeyboardManager and the main window call.
    /// </summary>
    public partial class VideoContainer
    {
        private GameKeyContainerWidget gameKeyContainerWidget;

        public GameKeyContainerWidget GetGameKeyContainerWidget()
        {
            return gameKeyContainerWidget;
        }

        /// <summary>
        /// Creates the overlay (hidden, over the video) the first time.
        /// </summary>
        public GameKeyContainerWidget ensureGameKeyContainerWidget()
        {
            if (gameKeyContainerWidget == null || gameKeyContainerWidget.IsDisposed)
            {
                gameKeyContainerWidget = new GameKeyContainerWidget(this);
                gameKeyContainerWidget.Bounds = videoScreenRect();
            }
            return gameKeyContainerWidget;
        }

        /// <summary>
        /// Shows the layout scriptName of packageName over the video, in edit or game mode; a
        /// layout not saved yet starts empty.
        /// </summary>
        public void loadScript(string packageName, string scriptName, bool edit)
        {
            LoggerUtils.Debug("loadScript " + packageName + "/" + scriptName + " edit:" + edit);
            GameKeyContainerWidget widget = ensureGameKeyContainerWidget();
            // The markers take their sizes from the window, so it is placed first.
            widget.Bounds = videoScreenRect();
            widget.loadKeyMap(packageName, scriptName, KeyMap.load(packageName, scriptName), edit);
            widget.Show();
            widget.Activate();
        }

        public void releaseScript()
        {
            if (gameKeyContainerWidget != null && !gameKeyContainerWidget.IsDisposed)
            {
                gameKeyContainerWidget.unload();
                gameKeyContainerWidget.Hide();
            }
        }

        /// <summary>
        /// Opens the editor for the app in front on the phone, with its default layout.
        /// </summary>
        public void openKeyboardEditor()
        {
            string packageName = keyboardManager.getDevicePackageInfo()?.packageName;
            if (string.IsNullOrEmpty(packageName))
            {
                packageName = SettingConfig.getCurrentPackageName();
            }
            if (string.IsNullOrEmpty(packageName))
            {
                return;
            }
            keyboardManager.LoadScript(packageName, keyboardManager.getDefaultKeyboard(packageName), true);
        }

        /// <summary>
        /// The phone reported the app in front: its default layout is loaded in game mode, an app
        /// without one gets no overlay.
        /// </summary>
        public void onPackageChanged(DevicePackageInfo info)
        {
            keyboardManager.setDevicePackageInfo(info);
            string packageName = info?.packageName;
            // The same app reported again keeps what is shown, an edit in progress included.
            if (gameKeyContainerWidget != null && gameKeyContainerWidget.Visible && gameKeyContainerWidget.packageName == packageName)
            {
                return;
            }
            if (string.IsNullOrEmpty(packageName) || !keyboardManager.hasDefaultKeyboard(packageName))
            {
                releaseScript();
                return;
            }
            keyboardManager.LoadScript(packageName, keyboardManager.getDefaultKeyboard(packageName), false);
        }

        /// <summary>
        /// Keeps the overlay over the video; a loaded layout hidden by minimising comes back.
        /// </summary>
        public void onVideoBoundsChanged()
        {
            if (gameKeyContainerWidget == null || gameKeyContainerWidget.IsDisposed)
            {
                return;
            }
            Rectangle rect = videoScreenRect();
            if (rect.Width <= 0 || rect.Height <= 0 || mainWindow.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            gameKeyContainerWidget.Bounds = rect;
            if (gameKeyContainerWidget.packageName != null && !gameKeyContainerWidget.Visible)
            {
                gameKeyContainerWidget.Show();
                if (gameKeyContainerWidget.mode == KeyboardManager.Mode.MODE_EDIT)
                {
                    // Exit() closed the setting panel.
                    gameKeyContainerWidget.toEditMode();
                }
            }
        }

        public void applyKeyboardAlpha()
        {
            if (gameKeyContainerWidget != null && !gameKeyContainerWidget.IsDisposed)
            {
                gameKeyContainerWidget.applyAlpha();
            }
        }
    }
}
