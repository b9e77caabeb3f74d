/*
 * Copies a parent asset together with its child assets, and removes a child from a list.
 * InstantiateScriptableParent instantiates the parent, then each child, calls AfterInstantiate on
 * every child copy with the parent copy, and finally replaces the copy's child list so that it
 * holds the copies instead of the source children. DeleteScriptableChild only edits the list it is
 * given and logs an error when the child is not in it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CustomFramework.ScriptableParent
{
    public static class ScriptableParentUtility
    {
        //===============================================================================
        //===============================================================================
        public static P InstantiateScriptableParent<P, C>(P parent)
            where P : ScriptableObject, IScriptableParent<C>
            where C : ScriptableObject, IScriptableChild<P, C>
        {
            // Read from the source parent; the instantiated parent's list would reference the same
            // source children until it is replaced.
            List<C> scriptableChildren = parent.GetAllScriptableChildren();

            P parentInstance = Object.Instantiate(parent);

            List<C> newScriptableChildren = new List<C>();

            for (int i = 0; i < scriptableChildren.Count; i++)
            {
                C instanceChild = Object.Instantiate(scriptableChildren[i]);

                // Runs before SetAllScriptableChildren, so during the callback the parent copy's
                // list still holds the source children.
                instanceChild.AfterInstantiate(parentInstance);

                newScriptableChildren.Add(instanceChild);
            }

            parentInstance.SetAllScriptableChildren(newScriptableChildren);

            return parentInstance;
        }

        //===============================================================================
        //===============================================================================
        public static void DeleteScriptableChild<P, C>(P parent,
                                                       ref List<C> childrenList,
                                                       C child)
            where P : ScriptableObject, IScriptableParent<C>
            where C : ScriptableObject, IScriptableChild<P, C>
        {
            // Remove drops only the first match and returns false when the child is absent;
            // childrenList is edited in place and never reassigned, and the parent itself is not
            // touched.
            if (!childrenList.Remove(child))
            {
                Debug.LogError("Child " + child.name + " to be removed was not part of parent " + parent.name, parent);
            }
        }
    }
}
