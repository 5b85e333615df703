/// <summary>
/// Builds a NormalLinker from a HypefInfo by copying its content, id and type.
/// </summary>
public class LinkerFactory
{
    public static RichTextLinker OnCreateLinker(HypefInfo info)
    {
        RichTextLinker linker = new NormalLinker() { content = info.content, id = info.id, type = info.type};
        return linker;
    }
}
