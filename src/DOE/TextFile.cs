/*
 * Loads a TextAsset by path through AssetMgr and splits its bytes into lines once, at
 * construction. Subclasses such as ABTextFile parse _textlines, and the accessors give the raw
 * text, the bytes, single lines and the line count.
 */
namespace DOE
{
    public class TextFile
    {
        protected string _pathName;
        protected UnityEngine.TextAsset _textAsset;
        protected string[] _textlines;
        public TextFile(string path)
        {
            _pathName = path;
            _textAsset = LuaFramework.AssetMgr.LoadAssetAtPath(path) as UnityEngine.TextAsset;
            // The path must resolve to a TextAsset, since its bytes are read here without a check.
            _textlines = FileUtil.GetFileTextLines(_textAsset.bytes);
        }

        public string text
        {
            get
            {
                if (_textAsset != null)
                {
                    return _textAsset.text;
                }
                return null;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (_textAsset != null)
                {
                    return _textAsset.bytes;
                }
                return null;
            }
        }

        public string GetTextLine(int i)
        {
            // An index at or past the end returns an empty string instead of throwing.
            if (_textlines != null && _textlines.Length > i)
            {
                return _textlines[i];
            }
            return string.Empty;
        }

        public int LineLength
        {
            get
            {
                if (_textlines != null)
                {
                    return _textlines.Length;
                }
                // -1 marks that no line array exists.
                return -1;
            }
        }
    }
}
