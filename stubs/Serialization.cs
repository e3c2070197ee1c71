// Stand-in for Unity's engine: serialized fields, Instantiate's copies and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Copier
	{
		internal static Type ListElement(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
		}

		static bool Serializable(Type type)
		{
			Type element = ListElement(type);
			if (element != null) return Serializable(element);
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
				|| typeof(UnityEventBase).IsAssignableFrom(type) || type.IsDefined(typeof(SerializableAttribute), false) && type.Namespace?.StartsWith("System") != true;
		}

		internal static IList NewList(Type type, object[] items)
		{
			var list = (IList)Activator.CreateInstance(type);
			foreach (object item in items) list.Add(item);
			return list;
		}

		// The fields Unity serializes: public or [SerializeField], of a serializable type.
		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != typeof(Object) && type != typeof(object) && type != typeof(ValueType); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField))) && Serializable(field.FieldType)) yield return field;
				}
			}
		}

		// As in Unity, serialized lists, events and plain classes are never left null.
		internal static void FillSerialized(object target)
		{
			foreach (FieldInfo field in Fields(target.GetType()))
			{
				Type type = field.FieldType;
				if (field.GetValue(target) != null || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type.IsValueType) continue;
				field.SetValue(target, Activator.CreateInstance(type));
			}
		}

		internal static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			if (original.transform is RectTransform) copy.AddComponent<RectTransform>();
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component component in original.components.Skip(1).Where(c => !c.destroyed))
			{
				var clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
			if (original.transform.parent == null || !map.ContainsKey(original.transform.parent))
			{
				foreach (KeyValuePair<object, object> pair in map.ToList()) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo field in Fields(from.GetType())) field.SetValue(to, CopyValue(field.GetValue(from), map));
		}

		// References inside the copied hierarchy point at the copy; events and lists are copied.
		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (value is Object obj) return map.TryGetValue(obj, out object mapped) ? mapped : obj;
			if (value is UnityEventBase unityEvent) return unityEvent.Copy();
			if (value is IList list) return NewList(value.GetType(), list.Cast<object>().Select(item => CopyValue(item, map)).ToArray());
			object instance = Activator.CreateInstance(value.GetType());
			CopyFields(value, instance, map);
			return instance;
		}
	}

	public static class JsonUtility
	{
		public static string ToJson(object obj) { return WriteFields(obj).ToJsonString(); }

		/// <summary>
		/// Creates T with Activator even when T derives from Object, whereas Unity's FromJson
		/// rejects MonoBehaviour and ScriptableObject types, which need FromJsonOverwrite.
		/// </summary>
		public static T FromJson<T>(string json)
		{
			object result = Activator.CreateInstance(typeof(T));
			FromJsonOverwrite(json, result);
			return (T)result;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			ReadFields(JsonNode.Parse(json).AsObject(), objectToOverwrite);
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			return Copier.Fields(type).Where(f => !typeof(UnityEventBase).IsAssignableFrom(f.FieldType));
		}

		static JsonObject WriteFields(object value)
		{
			var json = new JsonObject();
			foreach (FieldInfo field in Fields(value.GetType())) json[field.Name] = Write(field.GetValue(value));
			return json;
		}

		// An object reference is written as its instance id.
		static JsonNode Write(object value)
		{
			if (value == null) return null;
			// The id is written as a bare number, whereas Unity's ToJson writes such a reference
			// as an object holding an instanceID field.
			if (value is Object obj) return JsonValue.Create(obj.GetInstanceID());
			if (value is string || value.GetType().IsPrimitive) return JsonSerializer.SerializeToNode(value);
			if (value is IList list) return new JsonArray(list.Cast<object>().Select(Write).ToArray());
			return WriteFields(value);
		}

		static void ReadFields(JsonObject json, object target)
		{
			foreach (FieldInfo field in Fields(target.GetType()))
			{
				if (json.TryGetPropertyValue(field.Name, out JsonNode node)) field.SetValue(target, Read(node, field.FieldType, field.GetValue(target)));
			}
		}

		static object Read(JsonNode node, Type type, object existing)
		{
			if (node == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (typeof(Object).IsAssignableFrom(type)) return Object.live.TryGetValue(node.GetValue<int>(), out Object obj) ? obj : null;
			if (type == typeof(string) || type.IsPrimitive) return node.Deserialize(type);
			if (node is JsonArray array) return Copier.NewList(type, array.Select(n => Read(n, Copier.ListElement(type), null)).ToArray());
			object result = existing ?? Activator.CreateInstance(type);
			ReadFields(node.AsObject(), result);
			return result;
		}
	}
}
