/*
 * Keeps every copy it instantiates in one shared list and hands back an inactive copy of the
 * requested prefab, creating a new inactive one when none is free; callers activate the returned
 * object themselves.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Alnevan
{
	public class ObjectPooler : MonoBehaviour
	{
		public List<GameObject> LoadedObject = new List<GameObject>();
		
		public GameObject GetObjFromPool(GameObject prefab)
		{
			for (int i = 0; i < LoadedObject.Count; ++i)
			{
				// Matches by clone name, so a renamed copy is never reused, and an active copy
				// stays taken until its user deactivates it.
				if (!LoadedObject[i].activeInHierarchy && prefab.name + "(Clone)" == LoadedObject[i].name)
				{
					return LoadedObject[i];
				}
			}
			return AddNew(prefab);
		}
		public void InstantiatePool(GameObject prefab, int size)
		{
			for (int i = 0; i < size; ++i)
			{
				AddNew(prefab);
			}
		}
		public GameObject AddNew(GameObject prefab)
		{
			var go = Instantiate(prefab) as GameObject;
			go.SetActive(false);
			LoadedObject.Add(go);
			return go;
		}
	}
}
