/*
 * Default linker: a click logs its content through Debugger, and a Lua click calls the given Lua
 * function with this linker as its argument.
 */
using LuaInterface;

public class NormalLinker:RichTextLinker {
    public override void OnLinkerClick() {
        Debugger.Log(m_Content);
    }

    public override void OnLinkerLuaClick(LuaFunction func) {
        func.Call(this);
    }
}
