using UnityEngine;

namespace ObjectPlacer
{
    public static class OP_ObjectPlacer
    {
        /// <summary>
        /// Places a copy of the prefab at the position, then tells each OP_IPlaced of the copy and
        /// of its children that it has been placed.
        /// </summary>
        public static GameObject PlaceObject(GameObject prefab, Vector3 position)
        {
            GameObject instance = Object.Instantiate(prefab);
            instance.transform.position = position;

            foreach (OP_IPlaced placed in instance.GetComponentsInChildren<OP_IPlaced>())
            {
                placed.OP_OnObjectPlaced();
            }

            return instance;
        }
    }
}
