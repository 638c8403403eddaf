using UnityEngine;

/// <summary>
/// Reaches the scene's one T, putting one on a new GameObject when there is none.
/// </summary>
public static class SingeltonBase<T> where T : MonoBehaviour, new()
{
	public static T Instance
	{
		get
		{
			return Object.FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
		}
	}
}
