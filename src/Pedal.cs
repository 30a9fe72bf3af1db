using UnityEngine;

/// <summary>
/// Touch pedal that drives the shared static speed. Holding a latched finger still raises it, and
/// releasing lets it coast down.
/// </summary>
public class pedal : MonoBehaviour
{
	private static bool enumeratedJoysticks = false;
	private static float tapTimeDelta = 0.3f; //Time allowed between taps
	
	public bool touchPad; //Is this a TouchPad?
	public Rect touchZone;
	public Vector2 position = Vector2.zero;
	public bool normalize = false;
	public int tapCount; //Current tap count
	private int lastFingerId = - 1;
	private float tapTimeWindow; //How much time there is left for a tap to occur
	private Vector2 fingerDownPos;
	public Vector2 deadZone = Vector2.zero;
	private GUITexture gui; //Joystick graphic
	private Rect defaultRect; //Default position / extents of the joystick graphic
	private Vector2 guiTouchOffset; //Half the size of the joystick graphic
	private Vector2 guiCenter;
	public GUITexture joystickBorder;
	private int steer=0;
	public bool Reverse=false;
	public GUIText pText;
	/// <summary>
	/// Static, so every pedal instance and every reader share one speed value.
	/// </summary>
	public static float speed;
	public bool pedalReleased=false;
	public Color textureColor = Color.white;

	// Use this for initialization
	void Start()
	{
		textureColor.a = 0.1f;
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		//Cache the default rectangle for later
		defaultRect = gui.pixelInset;
		// pixelInset is in pixels but transform.position is a screen fraction, so the offset is
		// scaled before the transform is zeroed. For example, x 0.5 on an 800-wide screen adds 400
		// px.
		defaultRect.x += transform.position.x * Screen.width;
		defaultRect.y += transform.position.y * Screen.height;
		transform.position = Vector3.zero;
		
		if (touchPad)
		{
			//If a texture has been assigned, then use the rect ferom the gui as our touchZone
			if(gui.texture)
			{
				touchZone = defaultRect;
			}
		}
		else  //This is an old fashioned joystick
		{
			guiTouchOffset.x = defaultRect.width * 0.5f;
			guiTouchOffset.y = defaultRect.height * 0.5f;
			
			//The center is used to latch the joystick.  It's the point in screenspace of the center of the joystick
			guiCenter.x = defaultRect.x + guiTouchOffset.x;
			guiCenter.y = defaultRect.y + guiTouchOffset.y;
		}
	}
	public Vector2 getGUICenter()
	{
		return guiCenter;
	}
	void Disable()
	{
		gameObject.active = false;
	}
	
	void ResetJoystick()
	{
		//Release the finger control and set the joystick back to the default position
		gui.pixelInset = defaultRect;
		lastFingerId = -1;
		position = Vector2.zero;
		fingerDownPos = Vector2.zero;
	}
	
	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	
	public void LatchedFinger(int fingerId)
	{
		//If another joystick has latched this finger, then we must release it
		if (lastFingerId == fingerId)
			ResetJoystick();
	}
	
	void Update()
	{
		if(tapTimeWindow>0)
			tapTimeWindow-=Time.deltaTime;
		HandleTouchEvent();
		// Coasting applies only to the forward pedal. It loses 0.01 per frame until zero, so going
		// from 1 to 0 takes 100 frames.
		if(pedalReleased)
		{
			if (Reverse==false)
			{
				if (speed>0)
				{
					speed = speed-0.01f;
				}
				else
				{
					speed=0;
				}
			}
			Debug.Log(" ##### In Pedal Released  ####"+speed);
		}
	}
	
	public void OnTouchBegan()
	{
		if(Reverse==false)
		pedalReleased=false;
		Debug.Log(" In OnTouchBegan");
	}
	public void OnTouchMoved()
	{
		if(Reverse==false)
		pedalReleased=false;
		
		Debug.Log(" In OnTouchMoved");
	}
	public void OnTouchReleased()
	{
		Debug.Log(" In OnTouchReleased");
		if(Reverse==false)
		pedalReleased=true;
		
		// Releasing also clears the latched finger, so the next touch has to latch again.
		ResetJoystick();
	}
	public void OnTouchStationary()
	{
		if(Reverse==false)
		pedalReleased=false;
		Debug.Log(" In OnTouchStationary");
		
		if(Reverse==false)
		{
			// Speed only rises by 0.5 while it is below 1. From 0 it goes 0.5 then 1.0, and from
			// 0.99 it reaches 1.49. Reverse mirrors this downward.
			if(speed<1)
			{
				speed=speed+0.5f;
			}
		}
		else
		{
			if(speed>-1)
			{
				speed=speed-0.5f;
			}
		}
	}
	public void HandleTouchEvent()
	{
		int count = Input.touchCount;
		
		if(count==0)
		{
			ResetJoystick(); //If there are no fingers on the screen we have to simulate a finger-up on the joystick
		}
		
		//Go through all the current touches
		for(int i = 0; i < count; i++)
		{
			Touch touch = Input.GetTouch(i);
			Vector2 guiTouchPos = touch.position - guiTouchOffset; //Adjust for touch-relative-to-center
			
			bool shouldLatchFinger = false;
			
			if (touchPad)
			{
				//Latch the finger if the touch zone contains the touch
				if(touchZone.Contains(touch.position))
				{
					shouldLatchFinger = true;
				}
			}
			else if (gui.HitTest(touch.position))
			{
				shouldLatchFinger = true;
			}
			
			//Latch the finger to this Joystick GUI
			if(shouldLatchFinger)
			{
				// A different finger id re-latches. Taps inside the tapTimeDelta window add up,
				// and otherwise the count restarts at 1.
				if(lastFingerId == -1 || lastFingerId != touch.fingerId)
				{
					if(touchPad)
					{
						lastFingerId = touch.fingerId;
					}
					
					lastFingerId = touch.fingerId;
					
					//Accumulate taps if it is within the time window
					if(tapTimeWindow>0)
					{
						tapCount++;
					}
					else
					{
						tapCount = 1;
						tapTimeWindow = tapTimeDelta;
					}
				}
			}
			
			//Handle finger movements based on touch phase
			if(lastFingerId == touch.fingerId)
			{
				// Unity's own tap count for this touch takes over when it is higher.
				if(Input.GetTouch(i).tapCount > tapCount)
				{
					tapCount = Input.GetTouch(i).tapCount;
				}
				
				switch(touch.phase)
				{
				case TouchPhase.Began:
					OnTouchBegan();
					break;
				case TouchPhase.Moved:
					OnTouchMoved();
					break;
				case TouchPhase.Stationary:
					OnTouchStationary();
					break;
				case TouchPhase.Ended:
					//Let go of the finger control and set the joystick back to the default position
					OnTouchReleased();
					break;
				case TouchPhase.Canceled:
					//Let go of the finger control and set the joystick back to the default position
					OnTouchReleased();
					break;
				}
			}
		}
	}
}
