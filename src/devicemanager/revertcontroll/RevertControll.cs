using System.Text.Json.Nodes;
using SmartCastStudio.velvilix.commonutil;

namespace SmartCastStudio.velvilix.devicemanager.revertcontroll
{
    /// <summary>
    /// The messages the PC sends to control the phone. Without a connection they are dropped.
    /// </summary>
    public class RevertControll
    {
        public const int ACTION_DOWN = 0;
        public const int ACTION_UP = 1;
        public const int ACTION_MOVE = 2;

        public PhoneConnection connection { get; set; }

        private void send(JsonObject message)
        {
            PhoneConnection current = connection;
            if (current != null)
            {
                current.send(message);
            }
        }

        public void sendKey(int action, AndroidKeycode keycode, AndroidMetastate metastate)
        {
            send(new JsonObject { ["type"] = "key", ["action"] = action, ["keycode"] = (int)keycode, ["metastate"] = (int)metastate });
        }

        /// <summary>
        /// A touch of one pointer at (x, y) pixels of the phone's screen.
        /// </summary>
        public void sendTouch(int action, int pointer, int x, int y)
        {
            send(new JsonObject { ["type"] = "touch", ["action"] = action, ["pointer"] = pointer, ["x"] = x, ["y"] = y });
        }

        public void sendScreenPower(bool off)
        {
            send(new JsonObject { ["type"] = "screen", ["off"] = off });
        }

        public void sendSetting(string name, JsonNode value)
        {
            send(new JsonObject { ["type"] = "setting", ["name"] = name, ["value"] = value });
        }

        public void sendBuryPointText(string text)
        {
            send(new JsonObject { ["type"] = "bury", ["text"] = text });
        }
    }
}
