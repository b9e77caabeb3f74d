/*
 * Resolves a RequiredIf condition by reflection and detects Unity references that are destroyed
 * but not null. GetMemberBoolValue looks on one type for a field, a property and a parameterless
 * method with the given name, and moves to the base type only when none of the three exists. A
 * member whose value is not a bool is logged and counts as false. IsNullElement relies on
 * UnityEngine.Object overriding Equals, so that a destroyed object compares equal to null.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace AutoValidator
{
    //===============================================================================
    //===============================================================================
    public static class AutoValidationHelper
    {
        //===============================================================================
        //===============================================================================
        public static bool GetMemberBoolValue(Type type,
            UnityEngine.Object obj,
            string memberName)
        {
            // result stays false unless a lookup yields a bool; if more than one lookup finds a
            // member, a later bool overwrites an earlier one.
            bool result = false;
            bool memberFound = false;

            BindingFlags bindingFlags = BindingFlags.Instance |
                                        BindingFlags.Static |
                                        BindingFlags.NonPublic |
                                        BindingFlags.Public;

            //============================================
            // Field
            //============================================
            FieldInfo fieldInfo = type.GetField(memberName,
                bindingFlags);

            // Without DeclaredOnly, inherited non-private instance members are also found here,
            // but private members of base classes are not; the base-type step below covers those.
            if (fieldInfo != null)
            {
                memberFound = true;
                
                // obj is passed for static members too; reflection ignores the target for them.
                object fieldValue = fieldInfo.GetValue(obj);

                if (fieldValue != null)
                {
                    if (fieldValue is bool b)
                        result = b;
                    else
                        Debug.LogError(
                            "RequiredIf member " +
                            memberName +
                            " does not return a bool! Object: " +
                            obj.name, obj);
                }
            }

            //============================================
            // Property
            //============================================
            PropertyInfo propertyInfo = type.GetProperty(memberName,
                bindingFlags);

            if (propertyInfo != null)
            {
                memberFound = true;

                object propValue = propertyInfo.GetValue(obj);

                if (propValue != null)
                {
                    if (propValue is bool b)
                        result = b;
                    else
                        Debug.LogError(
                            "RequiredIf member " +
                            memberName +
                            " does not return a bool! Object: " +
                            obj.name, obj);
                }
            }

            //============================================
            // Method
            //============================================
            MethodInfo methodInfo = type.GetMethod(memberName,
                bindingFlags);

            if (methodInfo != null)
            {
                memberFound = true;

                // The empty argument array means the method must take no parameters, otherwise
                // Invoke throws.
                object methodValue = methodInfo.Invoke(obj, new object[] { });

                if (methodValue != null)
                {
                    if (methodValue is bool b)
                        result = b;
                    else
                        Debug.LogError(
                            "RequiredIf member " +
                            memberName +
                            " does not return a bool! Object: " +
                            obj.name, obj);
                }
            }
            
            // Only a missing member leads to the base type; a member that exists but yields null
            // or a non-bool returns false without looking further.
            if (!memberFound)
            {
                // parentCheck
                if (type.BaseType != null)
                { 
                    // Recursion stops at System.Object, whose BaseType is null; for example, a
                    // private bool field declared in a base class is found one step up.
                    return GetMemberBoolValue(type.BaseType, obj, memberName);
                }
                
                // Reached only when no type up to the root declares the member; the caller then
                // gets false, which AutoValidation compares with Negate.
                Debug.LogError(
                    "RequiredIf member " +
                    memberName +
                    " not found! Object: " +
                    obj.name, obj);		
                return false;
            }

            return result;
        }

        //===============================================================================
        //===============================================================================
        public static bool IsNullElement(object aRef)
        {
            // aRef != null rules out true nulls, so Equals(null) is true only for a
            // UnityEngine.Object whose native object is gone, such as a destroyed component or a
            // missing asset reference; objects using the default Equals return false.
            return aRef != null && aRef.Equals(null);
        }
    }
}
