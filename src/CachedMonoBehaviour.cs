/*
 * Looks up this object's Transform on first read, then reuses the stored reference.
 */
using UnityEngine;

public class CachedMonoBehaviour : MonoBehaviour
{
	private Transform _cachedTransform;
	public Transform transform_ {
		get {
			if (_cachedTransform == null) {
				_cachedTransform = GetComponent<Transform> ();
			}
			return _cachedTransform;
		}
	}
}
