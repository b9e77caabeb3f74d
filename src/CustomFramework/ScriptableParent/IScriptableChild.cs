/*
 * Callbacks a ScriptableObject child gets with its parent; InstantiateScriptableParent passes
 * AfterInstantiate the parent copy.
 */
using UnityEngine;

namespace CustomFramework.ScriptableParent
{
    public interface IScriptableChild<P, C>
        where P : ScriptableObject, IScriptableParent<C>
        where C : ScriptableObject, IScriptableChild<P, C>
    {
        void AfterCreation(P parent);

        void AfterInstantiate(P parent);
    }
}
