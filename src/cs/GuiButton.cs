namespace cs
{
    /// <summary>
    /// A clickable control; what a click does is up to the script that finds it.
    /// </summary>
    public class GuiButton : GuiControl
    {
    }
}
