using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen stick under TouchControl. A drag sets the stick position from the pointer, a lift
/// sets it back to zero, and every frame the position is handed to the player's OnStickChanged.
/// </summary>
public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler {

	public IPlayer Player;
	public float Radius = 100;//Stick radius in screen points
	private Vector2 stickPos;

	public void OnDrag (PointerEventData eventData) {
		stickPos = Vector2.ClampMagnitude ((eventData.position - (Vector2)transform.position) / Radius, 1);
	}
	public void OnPointerUp (PointerEventData eventData) {
		stickPos = Vector2.zero;
	}
	void Update () {
		Player.OnStickChanged (stickPos.magnitude, stickPos);
	}
}
