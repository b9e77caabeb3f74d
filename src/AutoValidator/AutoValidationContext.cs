/*
 * Chooses where validation messages point: the validated object itself, or, for a GameObject or
 * Component, the name and object returned by its transform's GetHierarchyInfo.
 */
using UnityEngine;

namespace AutoValidator
{
    public class AutoValidationContext
    {
        public Object ValidatedObject;

        public GameObject RelatedGameObject;

        public Object Context;

        public string ContextName;

        public AutoValidationContext(Object validatedObject)
        {
            ValidatedObject = validatedObject;
            Context = validatedObject;
            ContextName = Context.name;
            RelatedGameObject = GetGameObject(validatedObject);
	        
            if (RelatedGameObject)
            {
                // Both the name and the target taken from the validated object are replaced here;
                // assets that are neither keep their own name.
                RelatedGameObject.transform.GetHierarchyInfo(out ContextName, out GameObject newContext);
                Context = newContext;
            }
        }

        private static GameObject GetGameObject(Object o)
        {
            if (o is GameObject go)
                return go;

            if (o is Component c)
                return c.gameObject;

            return null;
        }
    }
}
