/*
 * Makes a shallow copy of any reference-type object by calling its non-public MemberwiseClone
 * through reflection, returning null for null input or when the method lookup finds nothing.
 */
using System.Reflection;


/// <summary>
/// Entension for cloning --  use x2 = x1.ShallowCloneObject<T>();
/// </summary>
public static class ShallowCloneClass
{
    public static T ShallowCloneObject<T>(this T obj) where T : class
    {
        if (obj == null) { return null; }
        System.Reflection.MethodInfo memberwiseCloneMethod = obj.GetType().GetMethod("MemberwiseClone",
        BindingFlags.NonPublic | BindingFlags.Instance);
        if (memberwiseCloneMethod != null)
        {
            return (T)memberwiseCloneMethod.Invoke(obj, null);
        }
        return null;
    }
}
