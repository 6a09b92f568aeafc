// UI library stand-in: helpers to add and remove UI objects.
using UnityEngine;

public static class NGUITools
{
	// Clones the prefab under the parent with an identity local transform.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		var t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	// The component T on the object or its nearest parent.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (var t = go.transform; t != null; t = t.parent) if (t.GetComponent<T>() != null) return t.GetComponent<T>();
		return null;
	}

	// Detaches a GameObject from its parent at once, so layouts no longer count it, then destroys it.
	public static void Destroy(Object obj)
	{
		var go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
