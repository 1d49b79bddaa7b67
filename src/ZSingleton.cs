using UnityEngine;

/// <summary>
/// The one T of the game: found in the scene, or made on a new GameObject kept across scene loads.
/// </summary>
public class ZSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_instance;

	public static T Instance {
		get {
			if (m_instance == null) {
				m_instance = FindObjectOfType<T> ();
			}
			if (m_instance == null) {
				GameObject _object = new GameObject (typeof(T).Name);
				DontDestroyOnLoad (_object);
				m_instance = _object.AddComponent<T> ();
			}
			return m_instance;
		}
	}
}
