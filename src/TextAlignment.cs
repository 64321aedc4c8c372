namespace XNA_GUI_Controls
{
    /// <summary>
    /// Where each line of a <see cref="TextArea">TextArea</see> is placed; Center is the default.
    /// </summary>
    public enum TextAlignment
    {
        Center,
        Left,
        Right
    }
}
