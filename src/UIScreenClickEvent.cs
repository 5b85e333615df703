using UnityEngine;
using LuaInterface;

/// <summary>
/// Calls script on any tap or click on the screen, and on the Escape (Android Back) key; both are
/// polled each frame.
/// </summary>
public class UIScreenClickEvent : MonoBehaviour
{
    public LuaFunction OnScreenClickEvent, OnEscapeClickEvent;

    void Update()
    {
        if (OnScreenClickEvent != null && Input.GetMouseButtonDown(0))
            OnScreenClickEvent.Call();
        if (OnEscapeClickEvent != null && Input.GetKeyDown(KeyCode.Escape))
            OnEscapeClickEvent.Call();
    }

    protected void OnDestroy()
    {
        if (OnScreenClickEvent != null) OnScreenClickEvent.Dispose();
        if (OnEscapeClickEvent != null) OnEscapeClickEvent.Dispose();
        OnScreenClickEvent = OnEscapeClickEvent = null;
    }
}
