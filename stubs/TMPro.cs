// A plain stand-in for TextMesh Pro, which no registry serves: only the members that the scripts,
// the example and the tests call. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class TMP_SpriteAsset : ScriptableObject
    {
        public List<TMP_SpriteCharacter> spriteCharacterTable = new List<TMP_SpriteCharacter>();

        public List<TMP_SpriteGlyph> spriteGlyphTable = new List<TMP_SpriteGlyph>();
    }

    public class TMP_SpriteCharacter
    {
    }

    public class TMP_SpriteGlyph
    {
        public uint index;
    }

    /// <summary>
    /// An input field calls Validate with its text and caret for each character typed.
    /// </summary>
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
