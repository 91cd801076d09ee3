namespace SmartCastStudio.velvilix.commonutil
{
    public static class Constants
    {
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x2;
    }
}
