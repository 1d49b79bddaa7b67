using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of inactive clones by prefab name; Spawn places and activates a free one.
/// </summary>
public class ZObjectMgr : ZSingleton<ZObjectMgr>
{
	private Dictionary<string, List<GameObject>> m_dictObjects = new Dictionary<string, List<GameObject>> ();
	private Dictionary<string, GameObject> m_dictPrefabs = new Dictionary<string, GameObject> ();

	public void AddNewObject (string name, int count, string path)
	{
		if (!m_dictObjects.ContainsKey (name)) {
			m_dictObjects [name] = new List<GameObject> ();
			m_dictPrefabs [name] = Resources.Load<GameObject> (path + name);
		}
		for (int i = 0; i < count; i++) {
			GameObject _object = Instantiate (m_dictPrefabs [name]);
			_object.SetActive (false);
			_object.transform.SetParent (transform);
			m_dictObjects [name].Add (_object);
		}
	}

	public GameObject Spawn3D (string name, Vector3 position)
	{
		GameObject _object = m_dictObjects [name].Find (_item => !_item.activeSelf);
		if (_object == null) {
			AddNewObject (name, 1, string.Empty);
			_object = m_dictObjects [name] [m_dictObjects [name].Count - 1];
		}
		_object.transform.position = position;
		_object.SetActive (true);
		return _object;
	}

	public GameObject Spawn2D (string name, Vector2 position)
	{
		return Spawn3D (name, position);
	}

	public void ResetAll ()
	{
		foreach (List<GameObject> _list in m_dictObjects.Values) {
			foreach (GameObject _object in _list) {
				_object.SetActive (false);
			}
		}
	}
}
