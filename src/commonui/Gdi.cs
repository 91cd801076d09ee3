namespace SmartCastStudio.velvilix.Gdi
{
    /// <summary>
    /// Which corners of a shape are rounded.
    /// </summary>
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
    }
}
