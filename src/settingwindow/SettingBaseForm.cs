/*
 * Acts as a base form for settings windows. It stores connection flags that callers set, keeps a
 * list of listeners that are told when a setting changes, and creates one alert dialog on demand
 * that reports its buttons back to this form. The base settingClick, refreshUI and onClick do
 * nothing, so subclasses override them to react.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SmartCastStudio.velvilix.commonui;
 
namespace SmartCastStudio.velvilix.settingwindow
{
    public class SettingBaseForm : BaseForm, AlartDialog.PostiveButtonClick, AlartDialog.NegativeButtonClick
    {
        /// <summary>
        /// Kept in registration order with duplicates allowed: a callback added twice is notified
        /// twice, and one unregister call removes only its first entry.
        /// </summary>
        private List<SettingValueCallBack> settingValueCallBack = new List<SettingValueCallBack>();

        public AlartDialog mAlartDialog;

        public bool m_isWireless = false;
        public bool isConnected = false;

        public SettingBaseForm()
        {
            InitializeComponent();
            this.NeedShowShadow = false;
            this.Move = false;
        }

        public enum SettingType
        {
            TYPE_AUDIO,
            TYPE_VIDEO,
            TYPE_FPS,
            TYPE_FRAME_RATE,
            TYPE_VIEW_SCALE,
            TYPE_HUNT_MODE,
            TYPE_SINGLE_MODE,
            TYPE_AUDIO_EFFECT,
            TYPE_PRIVACY_TYPE,
            TYPE_ANCHOR_MODE,
            TYPE_AUTO_CONNECTED,
            TYPE_VIDEO_RECORD,
            TYPE_HEIGH_FPS,
            TYPE_KEYBOARD_ALPHA,
            TYPE_MOUSE_SENS
        }

        public virtual void settingClick(SettingBaseForm.SettingType settingType, int configType)
        {

        }

        public virtual void refreshUI()
        {

        }

        public void setConnectionType(bool isWireless)
        {
            this.m_isWireless = isWireless;
        }

        public void setConnect(bool connect)
        {
            this.isConnected = connect;
        }

        public void registerValueCallBack(SettingValueCallBack callBack)
        {
            settingValueCallBack.Add(callBack);
        }

        public void unregisterValueCallBack(SettingValueCallBack callBack)
        {
            settingValueCallBack.Remove(callBack);
        }

        /// <summary>
        /// Iterates the live list, so registering or unregistering a callback from inside a
        /// notification makes the enumerator throw InvalidOperationException.
        /// </summary>
        public void settingOptionChange(SettingType settingType)
        {
            foreach (SettingValueCallBack callBack in settingValueCallBack)
            {
                callBack.settingOptionChange(settingType);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingBaseForm));
            this.SuspendLayout();
            // 
            // SettingBaseForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingBaseForm";
            this.ResumeLayout(false);

        }

        public interface SettingValueCallBack
        {
            void settingOptionChange(SettingType settingType);
        }

        /// <summary>
        /// Reuses the current dialog unless it is null or already disposed; only then is a new one
        /// built and this form set as both its positive and negative button handler.
        /// </summary>
        public void createAlertDialog()
        {
            if (null != this.mAlartDialog && !this.mAlartDialog.IsDisposed)
            {
                return;
            }
            this.mAlartDialog = new AlartDialog();
            this.mAlartDialog.setNoticeAgain(false);
            this.mAlartDialog.setNoticeIcon(false);
            this.mAlartDialog.setNegativeButtonClick(this);
            this.mAlartDialog.setPositiveButtonClick(this);
        }

        /// <summary>
        /// Empty in the base form, so a click has no effect unless a subclass overrides this.
        /// </summary>
        public virtual void onClick(bool isPositiveButtonClick)
        {
       
        }
    }
}
