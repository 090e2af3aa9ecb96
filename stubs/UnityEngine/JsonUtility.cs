// Stand-in for UnityEngine.JsonUtility, handing on to Newtonsoft.Json with Unity's serializer
// rules: public and [SerializeField] fields only (no properties, statics, readonly or
// [NonSerialized] fields), of the types Unity serializes (no dictionaries, sets or engine
// object references); objects are made with their parameterless constructor, or without any
// constructor when they have none, as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Serializes through Newtonsoft.Json with one shared settings object whose resolver decides
    /// which fields take part. GetSerializableMembers walks from the type up through its bases,
    /// stopping at object, Object or ScriptableObject, and keeps the first field of each name that
    /// passes SerializedFields.IsSerialized and the Serializable type test. CreateObjectContract
    /// builds every object through its parameterless constructor or, lacking one, uninitialized.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            NullValueHandling = NullValueHandling.Include,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Culture = System.Globalization.CultureInfo.InvariantCulture,
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (string.IsNullOrEmpty(json)) return null;
            return JsonConvert.DeserializeObject(json, type, settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }

        sealed class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ScriptableObject); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (SerializedFields.IsSerialized(f) && Serializable(f.FieldType) && members.All(m => m.Name != f.Name))
                            members.Add(f);
                return members;
            }

            static bool Serializable(Type t)
            {
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
                if (typeof(Object).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract && !t.IsArray) return false;
                if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
                if (t.IsGenericType) return false;
                if (t.Namespace == "UnityEngine") return t.IsValueType;
                if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
                return t.IsDefined(typeof(SerializableAttribute), false);
            }

            static bool Element(Type t) => !(t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(t);

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var c = base.CreateObjectContract(objectType);
                var ctor = objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                c.OverrideCreator = ctor != null ? (args => ctor.Invoke(null)) : (args => RuntimeHelpers.GetUninitializedObject(objectType));
                c.CreatorParameters.Clear();
                return c;
            }
        }
    }
}
