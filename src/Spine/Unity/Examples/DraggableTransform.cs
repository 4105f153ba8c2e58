/*
 * Makes an object with a collider draggable with the mouse. Update records how far the cursor
 * moved in world space each frame, and OnMouseDrag moves the transform by that amount.
 */
using UnityEngine;

namespace Spine.Unity.Examples {
	public class DraggableTransform : MonoBehaviour {

		Vector2 mousePreviousWorld;
		Vector2 mouseDeltaWorld;
		Camera mainCamera;

		void Start () {
			mainCamera = Camera.main;
		}

		void Update () {
			Vector2 mousePosRaw = Input.mousePosition;
			Vector2 mousePos = mainCamera.ScreenToWorldPoint(new Vector3(mousePosRaw.x, mousePosRaw.y, -mainCamera.transform.position.z));

			mouseDeltaWorld = mousePos - mousePreviousWorld;
			mousePreviousWorld = mousePos;
		}

		void OnMouseDrag () {
			transform.Translate(mouseDeltaWorld);
		}
	}
}
