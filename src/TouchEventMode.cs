/// <summary>
/// Codes pushed to script with each touch event; distinct ints, so they also key the handler tables.
/// </summary>
public static class TouchEventMode
{
    public const int POINTER_DOWN = 0;
    public const int POINTER_UP = 1;
    public const int POINTER_ENTER = 2;
    public const int POINTER_EXIT = 3;
    public const int CANCEL = 4;
    public const int BEGIN_DRAG = 5;
    public const int DRAG = 6;
    public const int END_DRAG = 7;
    public const int DROP = 8;
    public const int POINTER_CLICK = 9;
}
