/*
 * Shows the running product version and, when the update button is clicked, posts that version to
 * a remote check service, decrypts and parses the JSON reply, and shows an alert dialog. The
 * dialog says either that a newer tool or config version exists or that the app is already
 * current. The click handler builds a compact version string, sends it with request parameters
 * from Utils, and hands the reply to ProcessResponseMessage, which sets isNewVersion before
 * showing the dialog. onClick later reads isNewVersion, so the dialog's positive button opens the
 * download page only after a check found something newer.
 */
using SmartCastStudio.velvilix.commonutil;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;
using static SmartCastStudio.velvilix.commonui.AlartDialog;

namespace SmartCastStudio.velvilix.settingwindow
{
    public partial class AboutAppSetting : SettingBaseForm
    {
        /// <summary>
        /// Set by each completed check before its dialog is shown; onClick relies on it to choose
        /// between opening the download page and doing nothing.
        /// </summary>
        private bool isNewVersion = false;
        private string downloadUri = "https://global.vendor.example/pages/smartcast-studio";

        public AboutAppSetting()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the label.
            versionName.Text = Application.ProductVersion;
        }

        /// <summary>
        /// 窗口打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutAppSetting_Load(object sender, EventArgs e)
        {
            // The update button starts hidden every time the form loads.
            this.updateButton.Hide();
        }

        /// <summary>
        /// 检验版本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void updateButton_Click(object sender, EventArgs e)
        {
            try
            {
                //发起hhtp请求检查版本
                var httpClient = new HttpClient();
                var postUrl = Utils.getPostUrl();
                var toolVersion = Application.ProductVersion;
                var toolVersionUint16 = toolVersion;
                var toolV = toolVersion.Split('.');
                if (toolV.Length >= 3)
                {
                    toolVersionUint16 = toolV[0];
                    toolVersionUint16 += toolV[1];
                    toolVersionUint16 += toolV[2];
                }
                // The compact version goes into the request through Utils.getCallerPara, together
                // with the app id.
                var response = await httpClient.PostAsync(postUrl, new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("format_data_result", Utils.getCallerPara(toolVersionUint16)),
                    new KeyValuePair<string, string>("auth_token_id", Utils.getAppId())
                }));

                // 获取响应内容
                var result = await response.Content.ReadAsStringAsync();
                // The compact version is passed on so the local tool and config versions can be
                // looked up for it.
                ProcessResponseMessage(result, toolVersionUint16);
            }
            catch (Exception ex)
            {
                // Any network, decryption or JSON failure, including those raised inside
                // ProcessResponseMessage, is only logged and no dialog appears.
                LoggerUtils.Error("Check update error:" + ex.Message);
            }
        }

        /// <summary>
        /// Empty: this page reacts to no setting clicks.
        /// </summary>
        public override void settingClick(SettingType settingType, int configType)
        {
        }


        /// <summary>
        /// 处理返回结果
        /// </summary>
        /// <param name="result"></param>
        private void ProcessResponseMessage(string result, string toolVersionUint16)
        {
            // The reply is decrypted with the app key and id, and its first eight characters are
            // dropped before the rest is parsed as JSON.
            var root = JsonDocument.Parse(Utils.Decrypt(result, Utils.getAppKey(), Utils.getAppId()).Substring(8)).RootElement;

            // Stays -1 when the reply has no code, which matches neither branch below, so nothing
            // is shown.
            int errCode = -1;
            if (root.TryGetProperty("code", out JsonElement errCodeValue))
            {
                errCode = errCodeValue.GetUInt16();
            }
            string msg = "";
            if (root.TryGetProperty("message", out JsonElement msgValue))
            {
                msg = msgValue.GetString();
            }

            // With code 0 a dialog appears only when the message contains "success" and a data
            // object is present; otherwise the check ends silently.
            if (errCode == 0)
            {
                //兼容鉴权协议
                if (!string.IsNullOrEmpty(msg) && msg.Contains("success") &&
                  root.TryGetProperty("data", out JsonElement dataValue))
                {
                    //获取工具新版本
                    int tool_version_code = 0;
                    // Missing version fields stay 0, so on their own they never count as newer.
                    if (dataValue.TryGetProperty("tool_version_code", out JsonElement tool_version_code_value))
                    {
                        tool_version_code = tool_version_code_value.GetInt16();
                    }
                    //获取配置文件版本
                    int config_version_code = 0;
                    if (dataValue.TryGetProperty("config_version_code", out JsonElement config_version_code_value))
                    {
                        config_version_code = config_version_code_value.GetInt16();
                    }
                    var localToolVersion = SettingConfig.getToolVersion(toolVersionUint16);
                    var localConfigVersion = SettingConfig.getConfigVersion(toolVersionUint16);
                    var localConfigVersionStr = localConfigVersion;
                    // Local versions are compacted the same way as the request version so they can
                    // be compared as plain integers.
                    var configV = localConfigVersion.Split('.');
                    if (configV.Length >= 3)
                    {
                        localConfigVersionStr = configV[0];
                        localConfigVersionStr += configV[1];
                        localConfigVersionStr += configV[2];
                    }
                    var localToolVersionStr = localToolVersion;
                    var toolV = localToolVersion.Split('.');
                    if (toolV.Length >= 3)
                    {
                        localToolVersionStr = toolV[0];
                        localToolVersionStr += toolV[1];
                        localToolVersionStr += toolV[2];
                    }
                    //检验版本
                    if (tool_version_code > int.Parse(localToolVersionStr) || config_version_code > int.Parse(localConfigVersionStr))
                    {
                        // Either a higher tool code or a higher config code counts as new, e.g. a
                        // server tool code of 124 against a local "1.2.3" (123) takes this branch.
                        isNewVersion = true;
                        createAlertDialog();
                        mAlartDialog.setAlartDialogType(commonui.AlartDialog.Type.TYPE_CHOOSE);
                        mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("about_new_version"));
                        mAlartDialog.setPositiveBnText(ResourceCulture.GetString("about_download"));
                        mAlartDialog.Show();
                        mAlartDialog.Activate();
                    }
                    else
                    {
                        isNewVersion = false;
                        createAlertDialog();
                        mAlartDialog.setAlartDialogType(commonui.AlartDialog.Type.TYPE_NOTIFY);
                        mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("about_alreaday_latest"));
                        mAlartDialog.setPositiveBnText(ResourceCulture.GetString("confirm"));
                        mAlartDialog.Show();
                        mAlartDialog.Activate();
                    }
                }
            }
            else if (errCode == 2204)//该升级包已经是最新
            {
                // Code 2204 gets the same already-latest notice as an up-to-date result under code
                // 0.
                isNewVersion = false;
                createAlertDialog();
                mAlartDialog.setAlartDialogType(commonui.AlartDialog.Type.TYPE_NOTIFY);
                mAlartDialog.changeNoticeDescription(ResourceCulture.GetString("about_alreaday_latest"));
                mAlartDialog.setPositiveBnText(ResourceCulture.GetString("confirm"));
                mAlartDialog.Show();
                mAlartDialog.Activate();
            }
        }

        public override void onClick(bool isPositiveButtonClick)
        {
            // Only the positive button after a check that found a newer version opens the download
            // address; any other combination does nothing here.
            if (isPositiveButtonClick && isNewVersion)
            {
                Process.Start(downloadUri);
            }
        }
    }
}
