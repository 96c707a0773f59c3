namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of labels and captions.
    /// </summary>
    public static class Label
    {
        public const int NOTIFY_CAPTION = 929000;
    }
}
