// The host's part: blank placeholder objects standing for the scene objects and art the game's components point at.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Placeholders
    {
        /// <summary>A child object (with a RectTransform, as UI objects have) carrying the given components.</summary>
        public static GameObject Child(Transform parent, string name, params Type[] components)
        {
            var go = new GameObject(name, new[] { typeof(RectTransform) }.Concat(components).ToArray());
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public static GameObject Child(Component parent, string name, params Type[] components) => Child(parent.transform, name, components);
        public static GameObject Child(GameObject parent, string name, params Type[] components) => Child(parent.transform, name, components);

        public static T Add<T>(Transform parent, string name) where T : Component => Child(parent, name, typeof(T)).GetComponent<T>();

        /// <summary>A root object of the scene being built, with the component T.</summary>
        public static T Root<T>(string name) where T : Component => Child((Transform)null, name, typeof(T)).GetComponent<T>();

        /// <summary>
        /// Gives every unset engine-typed field (objects, transforms, widgets, sprites, clips, materials, and arrays of
        /// them) a placeholder: a child named after the field, or arraySize children for an empty array. Fields of the
        /// game's own component types are left for the scene to set.
        /// </summary>
        public static T Fill<T>(T c, int arraySize = 5) where T : Component
        {
            for (var t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    var value = f.GetValue(c);
                    if (f.FieldType.IsArray && Placeable(f.FieldType.GetElementType()) && (value == null || ((Array)value).Length == 0))
                    {
                        var array = Array.CreateInstance(f.FieldType.GetElementType(), arraySize);
                        for (int i = 0; i < arraySize; i++) array.SetValue(Make(c, f.FieldType.GetElementType(), f.Name + i), i);
                        f.SetValue(c, array);
                    }
                    else if (Placeable(f.FieldType) && value as UnityEngine.Object == null)
                        f.SetValue(c, Make(c, f.FieldType, f.Name));
                }
            return c;
        }

        private static bool Placeable(Type type) => typeof(UnityEngine.Object).IsAssignableFrom(type) && type.Assembly == typeof(GameObject).Assembly;

        private static object Make(Component owner, Type type, string name)
        {
            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material))
            {
                var asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = name;
                return asset;
            }
            var go = Child(owner, name);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
            if (type == typeof(Button)) go.AddComponent<Image>();
            if (type == typeof(ParticleSystem)) go.AddComponent<ParticleSystemRenderer>();
            return go.AddComponent(type);
        }

        /// <summary>Sound clips named as the game asks for them.</summary>
        public static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();
    }
}
