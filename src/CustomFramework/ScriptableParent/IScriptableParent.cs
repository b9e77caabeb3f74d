/*
 * A ScriptableObject parent's child list, readable and replaceable, plus editor-time add by type
 * and delete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CustomFramework.ScriptableParent
{
    public interface IScriptableParent<C> where C : ScriptableObject
    {
        List<C> GetAllScriptableChildren();

        /// <summary>
        /// InstantiateScriptableParent uses this to swap the copied parent's list for the
        /// instantiated children.
        /// </summary>
        void SetAllScriptableChildren(List<C> children);

        C AddScriptableChild_Editor(Type t);

        void DeleteScriptableChild_Editor(C child);
    }
}
