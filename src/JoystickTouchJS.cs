/*
 * Turns touches into two virtual sticks each frame: a finger that begins on the left half of the
 * screen drives movement and walking animations, and one that begins on the right half drives
 * turning. Each stick claims one finger by storing its fingerId as a string, with empty meaning
 * free. When that finger ends or is canceled, the stick releases it and zeroes its outputs.
 * PlayerJS reads the public input fields.
 */
using UnityEngine;

[System.Serializable]
public class JoystickTouchJS : MonoBehaviour {

	private string rightFingerID;
	private string leftFingerID;
	private Vector2 leftFirstPosition;
	
	public float leftHorizontalInput;
	public float rightHorizontalInput;
	
	public float leftVerticalInput;
	public float rightVerticalInput;
	
	/// <summary>
	/// Dead zone in pixels: the left finger must drag farther than this from where it first touched
	/// before any movement registers.
	/// </summary>
	public float moveArea;

	public JoystickTouchJS()
	{
		rightFingerID = string.Empty;
		leftFingerID = string.Empty;
		
		leftFirstPosition = Vector2.zero;
		
		moveArea = 60;
	}

	void Start () 
	{
	}
	
	void Update () 
	{
		JoystickMovement();
		JoystickRotation();
	}
	
	public void JoystickMovement()
	{
		for(int n=0; n < Input.touchCount ; n++)
		{
			int intValue;
			
			//-------------------------------------------
			//    JOYSTICK MOVIMIENTO IZQUIERDO
			//-------------------------------------------
			if(Input.GetTouch(n).phase == TouchPhase.Began)
			{
				
				// The left stick takes x below Screen.width / 2 in integer division; a touch
				// exactly on that line belongs to neither stick.
				if(!(Input.GetTouch(n).position.x >= Screen.width / 2) && leftFingerID == string.Empty)
				{
					
					leftFirstPosition = Input.GetTouch(n).position;
					
					leftFingerID = Input.GetTouch(n).fingerId.ToString();
					
					
				}
				
			}
			
			if(Input.GetTouch(n).phase == TouchPhase.Moved || Input.GetTouch(n).phase == TouchPhase.Stationary)
			{
				
				if(!(Input.GetTouch(n).position.x >= Screen.width / 2))
				{
					// An empty ID fails TryParse, so no finger matches until one has been claimed.
					if(int.TryParse(leftFingerID, out intValue))
					{
						if(Input.GetTouch(n).fingerId == int.Parse(leftFingerID))
						{
							
							// Horizontal is tested before vertical, so a drag of (80, 100) gives
							// RunRight with leftHorizontalInput 0.2 and leftVerticalInput 0, even
							// though y is larger. Inside the dead zone both outputs keep their
							// last values.
							float leftDragX = Input.GetTouch(n).position.x - leftFirstPosition.x;
							float leftDragY = Input.GetTouch(n).position.y - leftFirstPosition.y;
							
							////RIGHT
							
							if(leftDragX > moveArea)
							{
			
								// Clamping to moveArea makes the normalized drag exactly 1, so the
								// output is always ±0.2 sideways or ±0.5 forward and back,
								// whatever the drag distance.
								leftDragX = moveArea;
								RunRight();
								leftDragX = leftDragX/moveArea;

								leftHorizontalInput = 0.2f*leftDragX; 
								leftVerticalInput = 0;
	
							}
							else if(leftDragX < -moveArea)
							{
								
								leftDragX = -moveArea;
								RunLeft();
								leftDragX = leftDragX/moveArea;
					
								leftHorizontalInput = 0.2f*leftDragX;   
								leftVerticalInput = 0;

							}
							else if(leftDragY > moveArea)
							{
		
								leftDragY = moveArea;
								RunForward();
								leftDragY = leftDragY/moveArea;
					
								leftVerticalInput = 0.5f*leftDragY;   
								leftHorizontalInput = 0;
	
							}
							else if(leftDragY < -moveArea)
							{

								leftDragY = -moveArea;
								RunBackward();
								leftDragY = leftDragY/moveArea;
								
								leftVerticalInput = 0.5f*leftDragY;   
								leftHorizontalInput = 0;
								
							}
							
						}
						
					}
				}
				
			}
			else
			{
				
				// This runs for each touch in the Began, Ended or Canceled phase, from either half
				// of the screen, so touching down or lifting any finger crossfades to idle.
				Idle();
				
			}
			
			if(Input.GetTouch(n).phase == TouchPhase.Ended || Input.GetTouch(n).phase == TouchPhase.Canceled)
			{
				
				if(int.TryParse(leftFingerID, out intValue))
				{
					
					if(Input.GetTouch(n).fingerId == int.Parse(leftFingerID) && leftFingerID != string.Empty)
					{
						
						leftVerticalInput = 0;
						leftHorizontalInput = 0;
						leftFingerID = string.Empty;
						
					}
					
				}
				
			}
			
		}
	}
	
	
	public void JoystickRotation()
	{
		for(int n=0; n < Input.touchCount ; n++)
		{
			int intValue;
			
			//-------------------------------------------
			//    JOYSTICK MOVIMIENTO DERECHO
			//-------------------------------------------
			if(Input.GetTouch(n).phase == TouchPhase.Began)
			{
				
				if(!(Input.GetTouch(n).position.x <= Screen.width / 2) && rightFingerID == string.Empty)
					rightFingerID = Input.GetTouch(n).fingerId.ToString();
				
			}
			
			if(Input.GetTouch(n).phase == TouchPhase.Moved || Input.GetTouch(n).phase == TouchPhase.Stationary)
			{
				
				// A claimed finger that slides onto the left half stops updating rotation but
				// keeps its claim and last values until it ends.
				if(!(Input.GetTouch(n).position.x <= Screen.width / 2))
				{
					if(int.TryParse(rightFingerID, out intValue))
					{
						if(Input.GetTouch(n).fingerId == int.Parse(rightFingerID))
						{
							
							// Lerp clamps t to 1. At 60 fps t is about 0.5, which gives half of
							// this frame's finger movement in pixels; at 30 fps or slower it gives
							// the full movement.
							rightVerticalInput = Mathf.Lerp(0, Input.GetTouch(n).deltaPosition.y, Time.deltaTime*30);
							rightHorizontalInput = Mathf.Lerp(0, Input.GetTouch(n).deltaPosition.x, Time.deltaTime*30);
							
						}
						
					}
				}
				
			}
			
			if(Input.GetTouch(n).phase == TouchPhase.Ended || Input.GetTouch(n).phase == TouchPhase.Canceled)
			{
				
				if(int.TryParse(rightFingerID, out intValue))
				{
					if(Input.GetTouch(n).fingerId == int.Parse(rightFingerID) && rightFingerID != string.Empty)
					{
						
						rightVerticalInput = 0;
						rightHorizontalInput = 0;
						rightFingerID = string.Empty;
						
					}
					
				}
				
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Each Run method and Idle crossfades the legacy Animation component to the named clip over
	/// 0.1 seconds; because they are virtual, subclasses can replace them.
	/// </summary>
	public virtual void RunForward() 
	{
		
		animation.CrossFade ("avanzar", 0.1f);
		
	}
	
	public virtual void RunBackward() 
	{
		
		animation.CrossFade ("caminar_atras", 0.1f);
	  
		
	}
	
	public virtual void RunRight() 
	{
		
		animation.CrossFade ("caminar_derecha", 0.1f);
		
	}
	
	public virtual void RunLeft() 
	{
		
		animation.CrossFade ("caminar_izquierda", 0.1f);
		
	}
	
	
	public virtual void Idle() 
	{
		animation.CrossFade ("idle", 0.1f);
	}
}
