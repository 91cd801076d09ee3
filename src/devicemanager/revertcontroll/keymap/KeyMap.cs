using System;
using System.Drawing;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using SmartCastStudio.velvilix.commonutil;
using SmartCastStudio.velvilix.keyboard.keyui;

namespace SmartCastStudio.velvilix.devicemanager.revertcontroll.keymap
{
    /// <summary>
    /// The key layout of one app: a steer wheel and a mouse-look area, either may be absent.
    /// Anchors are fractions (0..1) of the video, so a layout fits any window size.
    /// </summary>
    public class KeyMap
    {
        public class SteerWheelMap
        {
            public float x { get; set; }
            public float y { get; set; }
            // As SteerWheel.mOffset: the wheel's width is video width * offset + 23.
            public float offset { get; set; } = SteerWheel.DEFAULT_OFFSET;

            [JsonIgnore]
            public PointF anchor => new PointF(x, y);
        }

        public class MouseMoveMap
        {
            public float x { get; set; }
            public float y { get; set; }
            public int speed { get; set; } = MouseMoveFrame.DEFAULT_SPEED_RATIO;

            [JsonIgnore]
            public PointF anchor => new PointF(x, y);
        }

        public SteerWheelMap steerWheel { get; set; }

        public MouseMoveMap mouseMove { get; set; }

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            WriteIndented = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        };

        /// <summary>
        /// The folder of one app's layouts; "" gives the keymap root. The folder is created.
        /// </summary>
        public static string getKeyMapPath(string packageName)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SmartCastStudio", "keymap", packageName);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Reads a saved layout; a missing or unreadable file gives an empty one.
        /// </summary>
        public static KeyMap load(string packageName, string scriptName)
        {
            string file = Path.Combine(getKeyMapPath(packageName), scriptName);
            if (!File.Exists(file))
            {
                return new KeyMap();
            }
            try
            {
                return JsonSerializer.Deserialize<KeyMap>(File.ReadAllText(file), options) ?? new KeyMap();
            }
            catch (JsonException e)
            {
                LoggerUtils.Error("read keymap error:" + file + " " + e.Message);
                return new KeyMap();
            }
        }

        public void save(string packageName, string scriptName)
        {
            string file = Path.Combine(getKeyMapPath(packageName), scriptName);
            File.WriteAllText(file, JsonSerializer.Serialize(this, options));
        }

        public void setSteerWheel(PointF anchor, float offset)
        {
            steerWheel = new SteerWheelMap { x = anchor.X, y = anchor.Y, offset = offset };
        }

        public void setMouseMove(PointF anchor)
        {
            // The speed is kept from the loaded layout.
            int speed = mouseMove != null ? mouseMove.speed : MouseMoveFrame.DEFAULT_SPEED_RATIO;
            mouseMove = new MouseMoveMap { x = anchor.X, y = anchor.Y, speed = speed };
        }

        public void removeSteerWheel()
        {
            steerWheel = null;
        }

        public void removeMouseMove()
        {
            mouseMove = null;
        }
    }
}
