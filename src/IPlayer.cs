/*
 * Empty virtual stick callback that subclass components can override.
 */
using UnityEngine;

public class IPlayer : MonoBehaviour {
	public virtual void OnStickChanged(float distance, Vector2 stickPos) { 
	}
}
