/*
 * Serializable inspector field that picks one sprite from a TMP sprite asset by index and turns
 * the choice into rich text. GetAvailableSprites fills the index dropdown from the character
 * table. GetSprite reads the glyph table at that same index, and GetTMPString builds a sprite tag
 * naming the asset.
 */
using System.Collections;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

[System.Serializable]
public class DRASALIN_TMP_SpriteAssetSelector
{
    [SerializeField]
    [Required]
    [AssetSelector]
    [AssetsOnly]
    private TMP_SpriteAsset _spriteAsset;

    [SerializeField]
    [ValueDropdown("GetAvailableSprites", IsUniqueList = true)]
    private int _selectedIndex;

    [ShowInInspector]
    [CustomValueDrawer("DrawSprite")]
    private Texture2D _inspectorTexture;

    private TMP_SpriteGlyph _sprite;

    /// <summary>
    /// Yields the indices 0 to count-1 of the character table, or nothing while no asset is set.
    /// </summary>
    private IEnumerable GetAvailableSprites()
    {
        if (_spriteAsset != null)
        {
            for (int i = 0;
                 i < _spriteAsset.spriteCharacterTable.Count;
                 i++)
            {
                yield return i;
            }
        }
    }

    public TMP_SpriteGlyph GetSprite()
    {
        // Throws when no asset is set or the index is outside the glyph table.
        return _spriteAsset.spriteGlyphTable[_selectedIndex];
    }

    public string GetTMPString()
    {
        if (_spriteAsset != null)
        {
            // For example, asset "Icons" with index 2 gives <sprite="Icons" index=2>.
            return TMP_RichTextBuilder.Sprite(_spriteAsset.name, _selectedIndex);
        }

        // Returned instead of a tag while no asset is assigned.
        return "ICON_MISSING";
    }

    private Texture2D DrawSprite(Texture2D texture, GUIContent content)
    {
        return null;
    }
}
