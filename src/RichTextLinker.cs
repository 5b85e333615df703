/*
 * Base hyperlink handler that carries content, id and a numeric type, with two virtual click hooks
 * that do nothing by default. It also defines UnityEvent types that take a string or a LuaFunction
 * as payload.
 */
using System;
using LuaInterface;
using UnityEngine.Events;

public class RichTextLinker {

    protected string m_Content;
    protected string m_ID;
    protected int m_Type;
    public string content {
		get { return m_Content; }
		set { m_Content = value; }
	}

    public string id
    {
        get { return m_ID; }
        set { m_ID = value; }
    }

    public int type
    {
        get { return m_Type; }
        set { m_Type = value; }
    }

    public virtual void OnLinkerClick() {
        
    }

    public virtual void OnLinkerLuaClick(LuaFunction func) {
        
    }

    /// <summary>
    /// These non-generic [Serializable] subclasses let Unity serialize and show the events in the
    /// inspector, which it does not do for UnityEvent&lt;T&gt; directly.
    /// </summary>
    [Serializable]
    public class HrefClickEvent : UnityEvent<string> { }

    [Serializable]
    public class HrefLuaClickEvent : UnityEvent<LuaFunction> { }
}
