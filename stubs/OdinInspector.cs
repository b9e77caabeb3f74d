// A plain stand-in for Odin Inspector, which no registry serves: the attributes that the scripts
// use. They only mark members; drawing the inspector is Odin's and is not rebuilt.
using System;

namespace Sirenix.OdinInspector
{
    public enum InfoMessageType
    {
        None,
        Info,
        Warning,
        Error
    }

    public class RequiredAttribute : Attribute
    {
    }

    public class AssetSelectorAttribute : Attribute
    {
    }

    public class AssetsOnlyAttribute : Attribute
    {
    }

    public class ShowInInspectorAttribute : Attribute
    {
    }

    public class DontApplyToListElementsAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the member whose values fill the dropdown.
    /// </summary>
    public class ValueDropdownAttribute : Attribute
    {
        public string ValuesGetter;

        public bool IsUniqueList;

        public ValueDropdownAttribute(string valuesGetter)
        {
            ValuesGetter = valuesGetter;
        }
    }

    public class CustomValueDrawerAttribute : Attribute
    {
        public CustomValueDrawerAttribute(string action)
        {
        }
    }
}
