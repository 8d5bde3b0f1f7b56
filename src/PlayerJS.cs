/*
 * Moves a CharacterController from JoystickTouchJS inputs: the right stick turns it around y each
 * frame, and the left stick sets its direction while grounded.
 */
using UnityEngine;

[System.Serializable]
public class PlayerJS : MonoBehaviour {
	
	public GameObject joystick;
	private JoystickTouchJS joystickTouch;
	
	public float speed;
	public float gravity;
	private Vector3 moveDirection;

	public PlayerJS()
	{
		speed = 6f;
		gravity = 20f;
		moveDirection = Vector3.zero;
	}

	void Start () 
	{
		joystickTouch = (JoystickTouchJS)joystick.GetComponent(typeof(JoystickTouchJS));
	}
	
	void Update () 
	{
		transform.Rotate(0,joystickTouch.rightHorizontalInput,0);
	 
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		
		
		
		if (controller.isGrounded) 
		{
			// This is set only on the ground, so while airborne the last horizontal velocity
			// carries on; a leftVerticalInput of 0.5 times speed 6 gives 3 units per second
			// forward.
			moveDirection = new Vector3(joystickTouch.leftHorizontalInput, 0, joystickTouch.leftVerticalInput);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
		}
		
		
		
		// Gravity accumulates while airborne, reaching -10 units per second after half a second.
		moveDirection.y -= gravity * Time.deltaTime;
		
		// Move the controller
		controller.Move(moveDirection * Time.deltaTime);
		
 
	
	}
}
