using UnityEngine;

namespace AutoValidator
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Gives the names from the root down joined by '/', such as "Level/Enemies/Goblin", and
        /// the root's GameObject as the context.
        /// </summary>
        public static void GetHierarchyInfo(this Transform transform, out string path, out GameObject root)
        {
            path = transform.name;

            while (transform.parent != null)
            {
                transform = transform.parent;
                path = transform.name + "/" + path;
            }

            root = transform.gameObject;
        }
    }
}
