using UnityEngine;
using System;

public abstract class CNAbstractController : MonoBehaviour
{
	#region Properties

	public event Action<Vector3, CNAbstractController> ControllerMovedEvent;

	public Camera ParentCamera { get; private set; }

	public Vector3 CurrentAxisValues { get; protected set; }

	private Vector2 _screenSize;
	private int? _capturedFingerId;
	#endregion

	#region CNAbstractController

	// First frame or a new screen size: re-reads the camera and lets go of the finger.
	protected bool TweakIfNeeded()
	{
		var screenSize = new Vector2(Screen.width, Screen.height);
		if(this.ParentCamera != null && this._screenSize == screenSize) {
			return false;
		}
		this._screenSize = screenSize;
		this.ParentCamera = this.transform.parent.GetComponent<Camera>();
		this.ReleaseTouch();
		return true;
	}

	// Takes the first finger to touch down while none is held, and follows it until it lifts.
	protected bool IsTouchCaptured(out Touch capturedTouch)
	{
		capturedTouch = default;
		for(int i = 0; i < Input.touchCount; i++) {
			capturedTouch = Input.GetTouch(i);
			if(this._capturedFingerId == null && capturedTouch.phase == TouchPhase.Began) {
				this._capturedFingerId = capturedTouch.fingerId;
				return true;
			}
			if(this._capturedFingerId == capturedTouch.fingerId && capturedTouch.phase != TouchPhase.Ended && capturedTouch.phase != TouchPhase.Canceled) {
				this.TweakControl(capturedTouch.position);
				return true;
			}
		}
		this.ReleaseTouch();
		return false;
	}

	protected void OnControllerMoved(Vector3 input)
	{
		this.ControllerMovedEvent?.Invoke(input, this);
	}

	abstract protected void TweakControl(Vector2 touchPosition);

	private void ReleaseTouch()
	{
		this._capturedFingerId = null;
		this.CurrentAxisValues = Vector3.zero;
	}
	#endregion
}
