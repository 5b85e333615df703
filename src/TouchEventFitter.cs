/// <summary>
/// Three touch modes, implicitly numbered 0 to 2: CLICK, WITHOUT_DRAG, ALL.
/// </summary>
public enum TouchEventFitter
{ 
    CLICK,
    WITHOUT_DRAG,
    ALL
}
