using UnityEngine;
using System;

public class CNTouchpad : CNAbstractController
{
	#region Inspector Variables

	[SerializeField, HideInInspector]
	private bool _isAlwaysNormalized = true;
	#endregion

	#region Properties

	public bool IsAlwaysNormalized {
		get { return _isAlwaysNormalized; }
		set { _isAlwaysNormalized = value; }
	}

	public Vector3 PreviousPosition { get; set; }
	#endregion

	#region MonoBehaviour

	/// <summary>
	/// Update this instance.
	/// </summary>
	virtual protected void Update ()
	{
		// Evita achatar o joystick caso ocorra alguma alteração no editor
		if(this.TweakIfNeeded()) {
			return;
		}

		// Nenhum touch foi configurado
		Touch capturedTouch;
		if(!this.IsTouchCaptured(out capturedTouch)) {
			return;
		}

		// Armazena a posição do toque para poder calcular o deslocamento do dedo
		this.PreviousPosition = this.ParentCamera.ScreenToWorldPoint(capturedTouch.position);
	}
	#endregion

	#region CNAbstractController

	override protected void TweakControl(Vector2 touchPosition)
	{
		// Converte a posição do toque em screen pra world
		var unprojectedPosition = this.ParentCamera.ScreenToWorldPoint(touchPosition);
		// Finger movement in world units since the stored point, e.g. from (1, 2, 0) to (1.5, 2,
		// 0) gives (0.5, 0, 0).
		var newPosition = unprojectedPosition - this.PreviousPosition; // Cálculo do deslocamento
		
		if (this.IsAlwaysNormalized) {
			// Keeps only the direction, so the axis length is one whatever the finger speed; a
			// zero move stays zero.
			newPosition.Normalize();
		}

		this.CurrentAxisValues = newPosition;
		this.OnControllerMoved(newPosition);
		
		// Atualiza a posição atual
		this.PreviousPosition = unprojectedPosition;
	}
	#endregion
}
