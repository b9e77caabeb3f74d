/*
 * Checks a sprite-asset selector before and after a three-entry asset and index 2 are assigned.
 * Dropdown reads the getter name that Odin uses from the ValueDropdown attribute on _selectedIndex
 * and calls it, so the test follows whatever method the field names.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using Xunit;

public class SpriteSelectorTests
{
    /// <summary>
    /// The values Odin lists in the dropdown of the selected index.
    /// </summary>
    private static object[] Dropdown(DRASALIN_TMP_SpriteAssetSelector selector)
    {
        // Only non-public instance members are searched, so the getter must be a private or
        // protected parameterless method.
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        string getter = typeof(DRASALIN_TMP_SpriteAssetSelector).GetField("_selectedIndex", flags)
            .GetCustomAttribute<ValueDropdownAttribute>().ValuesGetter;
        object values = typeof(DRASALIN_TMP_SpriteAssetSelector).GetMethod(getter, flags).Invoke(selector, null);
        return ((IEnumerable)values).Cast<object>().ToArray();
    }

    [Fact]
    public void PicksSpriteOfAsset()
    {
        DRASALIN_TMP_SpriteAssetSelector selector = new DRASALIN_TMP_SpriteAssetSelector();
        // With no asset assigned, the list is empty and the string falls back to ICON_MISSING.
        Assert.Empty(Dropdown(selector));
        Assert.Equal("ICON_MISSING", selector.GetTMPString());

        TMP_SpriteAsset asset = ScriptableObject.CreateInstance<TMP_SpriteAsset>();
        asset.name = "Icons";

        for (int i = 0; i < 3; i++)
        {
            asset.spriteCharacterTable.Add(new TMP_SpriteCharacter());
            asset.spriteGlyphTable.Add(new TMP_SpriteGlyph());
        }

        Serialized.SetField(selector, "_spriteAsset", asset);
        Serialized.SetField(selector, "_selectedIndex", 2);

        // Three table entries give indices 0, 1 and 2, compared as boxed ints.
        Assert.Equal(new object[] { 0, 1, 2 }, Dropdown(selector));
        Assert.Same(asset.spriteGlyphTable[2], selector.GetSprite());
        Assert.Equal("<sprite=\"Icons\" index=2>", selector.GetTMPString());
    }
}
