/*
 * Single-method callback for objects that are notified when they are placed.
 */
using UnityEngine;

namespace ObjectPlacer
{
    public interface OP_IPlaced
    {
        void OP_OnObjectPlaced();
    }
}
