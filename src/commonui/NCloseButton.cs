/*
 * Builds a flat, borderless 16×16 button whose centered background image depends on whether it is
 * created as a close or a cancel button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SmartCastStudio.Properties;

namespace SmartCastStudio.velvilix.commonui
{
    public partial class NCloseButton : Button
    {
        private const int WIDTH = 16;
        private const int HEIGHT = 16;
        public enum Type
        {
            TYPE_CLOSE,
            TYPE_CANCEL,
        };

        public NCloseButton(Type type)
        {
            // InitializeComponent already sets the cancel image, and the branch below replaces it
            // for close buttons.
            InitializeComponent();
            if (type == Type.TYPE_CANCEL)
            {
                this.BackgroundImage = global::SmartCastStudio.Properties.Resources.cancel_bn_bg;
            }
            else
            {
                this.BackgroundImage = global::SmartCastStudio.Properties.Resources.close_bn_bg;
            }
            this.BackgroundImageLayout = ImageLayout.Center;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            // The size stays fixed whatever the image size, and a centered image larger than 16
            // pixels is clipped.
            this.Size = new Size(WIDTH, HEIGHT);
        }
    }
}
