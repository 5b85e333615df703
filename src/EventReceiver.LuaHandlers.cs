/*
 * Gives EventReceiver, an EventTrigger, seventeen stored Lua functions, one per pointer, drag,
 * selection and other event kind. Each is a private field paired with a public property that has
 * the same name with a capital first letter. The properties only store and return the reference:
 * nothing in this part calls the functions or checks what is assigned. Whatever reads a slot must
 * therefore handle null before calling it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LuaInterface;

[AddComponentMenu("NGUI/Event/EventReceiver")]
[System.Reflection.Obfuscation(Exclude = true)]
public partial class EventReceiver : UnityEngine.EventSystems.EventTrigger
{

    #region LUA
    /// <summary>
    /// Every slot starts null, which means no script handler is assigned. Assigning a slot replaces
    /// the previous reference instead of adding to it, so each event kind holds at most one
    /// handler.
    /// </summary>
    LuaFunction onDragEvent = null;
    LuaFunction onBeginDragEvent = null;
    LuaFunction onEndDragEvent = null;
    LuaFunction onDropEvent = null;
    LuaFunction onPointerUpEvent = null;
    LuaFunction onPointerDownEvent = null;
    LuaFunction onSelectEvent = null;
    LuaFunction onDeselectEvent = null;
    LuaFunction onUpdateSelectedEvent = null;
    LuaFunction onInitializePotentialDragEvent = null;
    LuaFunction onMoveEvent = null;
    LuaFunction onScrollEvent = null;
    LuaFunction onSubmitEvent = null;
    LuaFunction onCancelEvent = null;
    LuaFunction onPointerClickEvent = null;
    LuaFunction onPointerEnterEvent = null;
    LuaFunction onPointerExitEvent = null;

    /// <summary>
    /// The generated wrapper reads and writes each property by its C# name and exposes it to
    /// scripts under the same string, so renaming a property breaks the wrapper.
    /// </summary>
    public LuaFunction OnBeginDragEvent
    {
        // Assigning null clears the slot back to unassigned; the getter returns exactly the
        // reference last stored.
        set { onBeginDragEvent = value; }
        get { return onBeginDragEvent; }
    }
    public LuaFunction OnCancelEvent
    {
        set { onCancelEvent = value; }
        get { return onCancelEvent; }
    }
    public LuaFunction OnDeselectEvent
    {
        set { onDeselectEvent = value; }
        get { return onDeselectEvent; }
    }
    public LuaFunction OnDragEvent
    {
        set { onDragEvent = value; }
        get { return onDragEvent; }
    }
    public LuaFunction OnDropEvent
    {
        set { onDropEvent = value; }
        get { return onDropEvent; }
    }
    public LuaFunction OnEndDragEvent
    {
        set { onEndDragEvent = value; }
        get { return onEndDragEvent; }
    }
    /// <summary>
    /// InitializePotentialDrag has its own slot, separate from BeginDrag; setting one leaves the
    /// other untouched.
    /// </summary>
    public LuaFunction OnInitializePotentialDragEvent
    {
        set { onInitializePotentialDragEvent = value; }
        get { return onInitializePotentialDragEvent; }
    }
    public LuaFunction OnMoveEvent
    {
        set { onMoveEvent = value; }
        get { return onMoveEvent; }
    }
    /// <summary>
    /// The click slot is independent of the down and up slots, so each of the three must be set on
    /// its own.
    /// </summary>
    public LuaFunction OnPointerClickEvent
    {
        set { onPointerClickEvent = value; }
        get { return onPointerClickEvent; }
    }
    public LuaFunction OnPointerDownEvent
    {
        set { onPointerDownEvent = value; }
        get { return onPointerDownEvent; }
    }
    public LuaFunction OnPointerEnterEvent
    {
        set { onPointerEnterEvent = value; }
        get { return onPointerEnterEvent; }
    }
    public LuaFunction OnPointerExitEvent
    {
        set { onPointerExitEvent = value; }
        get { return onPointerExitEvent; }
    }
    public LuaFunction OnPointerUpEvent
    {
        set { onPointerUpEvent = value; }
        get { return onPointerUpEvent; }
    }
    public LuaFunction OnScrollEvent
    {
        set { onScrollEvent = value; }
        get { return onScrollEvent; }
    }
    public LuaFunction OnSelectEvent
    {
        set { onSelectEvent = value; }
        get { return onSelectEvent; }
    }
    public LuaFunction OnSubmitEvent
    {
        set { onSubmitEvent = value; }
        get { return onSubmitEvent; }
    }
    /// <summary>
    /// To add a new event kind, write a field above and a property here with matching names; a
    /// field without its property cannot be reached by scripts.
    /// </summary>
    public LuaFunction OnUpdateSelectedEvent
    {
        set { onUpdateSelectedEvent = value; }
        get { return onUpdateSelectedEvent; }
    }   
    #endregion
}
