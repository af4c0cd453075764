// Stand-in for the Unity engine (see README): Instantiate's copy of an object with its children,
// components and their field values; references inside the original point at the copy's own parts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static Object Copy(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			foreach (Component component in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
				Remap(component, map);
			}
			// The scenes keep their prefabs inactive; a copy is active.
			copy.activeSelf = true;
			Engine.Wake(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Where(c => !(c is Transform))) {
				Component clone = component.Clone();
				go.Attach(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children) {
				CopyTree(child.gameObject, map).transform.SetParent(go.transform);
			}
			return go;
		}

		static void Remap(Component component, Dictionary<Object, Object> map)
		{
			for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(component);
					Object reference = value as Object;
					Array array = value as Array;
					if (reference is object && map.ContainsKey(reference)) {
						field.SetValue(component, map[reference]);
					} else if (array != null) {
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++) {
							Object element = array.GetValue(i) as Object;
							if (element is object && map.ContainsKey(element)) {
								array.SetValue(map[element], i);
							}
						}
						field.SetValue(component, array);
					}
				}
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				behaviour.awoken = false;
				behaviour.started = false;
			}
		}
	}
}
