// Stand-in for the game engine (UnityEngine): what its serializer gives the fields of a new script,
// and the field copy that Instantiate makes. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serializer
    {
        const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static bool isEngine(Type t) { return t.Namespace == "UnityEngine"; }

        // Engine types keep all their state; a script keeps its public fields.
        static IEnumerable<FieldInfo> fields(Type type)
        {
            // Private fields marked SerializeField are skipped here, but Unity serializes them
            // along with public ones.
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(declared))
                    if (!f.IsNotSerialized && (isEngine(t) || f.IsPublic))
                        yield return f;
        }

        static bool isSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && !t.IsGenericType;
        }

        // Null GUIStyles and [Serializable] classes get new instances, null arrays empty ones; a
        // GUIStyle made so carries its field's name.
        internal static void giveDefaults(object target)
        {
            foreach (FieldInfo f in fields(target.GetType()))
            {
                if (isEngine(f.DeclaringType) || f.GetValue(target) != null) continue;
                // A null List<T> field stays null here, because generic types are not serializable
                // classes in this stub. Unity's serializer gives such a field an empty list.
                Type t = f.FieldType;
                if (t == typeof(GUIStyle)) f.SetValue(target, new GUIStyle { name = f.Name });
                else if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (isSerializableClass(t))
                {
                    object value = Activator.CreateInstance(t, true);
                    giveDefaults(value);
                    f.SetValue(target, value);
                }
            }
        }

        internal static void copyFields(Component from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in fields(from.GetType()))
                if (copyValue(f.GetValue(from), isEngine(f.DeclaringType), map, out object value)) f.SetValue(to, value);
        }

        // References inside the copied tree point at the copies; values and serialized classes are copied.
        static bool copyValue(object v, bool engine, Dictionary<object, object> map, out object result)
        {
            result = v;
            if (v == null || v is string || v is ValueType) return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out object mapped)) result = mapped;
                return true;
            }
            if (v is Delegate) return engine;
            if (v is Array a)
            {
                if (a.Rank != 1) return false;
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (copyValue(a.GetValue(i), engine, map, out object element)) copy.SetValue(element, i);
                result = copy;
                return true;
            }
            Type t = v.GetType();
            if (v is IList list && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                    if (copyValue(item, engine, map, out object element)) copy.Add(element);
                result = copy;
                return true;
            }
            if (isSerializableClass(t))
            {
                object copy = Activator.CreateInstance(t, true);
                foreach (FieldInfo f in fields(t))
                    if (copyValue(f.GetValue(v), isEngine(f.DeclaringType), map, out object value)) f.SetValue(copy, value);
                result = copy;
                return true;
            }
            return engine;
        }
    }
}
