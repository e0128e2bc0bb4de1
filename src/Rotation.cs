/*
 * Draws an on-screen steering wheel and turns touch drags or editor keys into a wheel angle in
 * degrees. The angle is held between -270 and 270 and written to the car controller each frame as
 * steerInput = total / 270. Drags add the change in angle around the wheel centre, and once
 * released the wheel eases back to zero. Pause stops input handling and drawing but not the
 * steerInput write, which then keeps the last angle.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
	public Camera hcamera;
	
	
	bool flag;
	bool isMouseUp;
	Rect steeringRect,steeringRect2;
	public Texture2D texture_steering;
	float stx;
	float sty;
	public CarControllerV2 CCV;
	Vector2 p1;
	Vector2 p2;
	float angle2;
	float angle1;
	float total;
	float prevtotal;
	bool isClockwise;
	bool isPaused;
	int Platform;
	
	RaycastHit hit;
	RaycastHit hit2;
	
	int steeringTouchPoint;
	
	public void Pause(bool val)
	{
		isPaused = val;
	}
	
	// Use this for initialization
	void Start () 
	{
		texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		CCV = transform.GetComponent<CarControllerV2>();
		sty = Utils.getY(240);
		stx = Utils.getX(50);
		flag = false;
		// steeringRect is where the wheel is drawn, and its centre is the pivot. steeringRect2
		// starts at the left edge and is the area that touches must fall in.
		steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width-50), Utils.getX(texture_steering.height-50));
		steeringRect2 = new Rect(0, sty-30, Utils.getX(texture_steering.width-50), Utils.getY(texture_steering.height-50));
		
		Platform = (int)Application.platform;
		
		
		for (int i = 0; i < Camera.allCameras.Length;  i++ ) 
		{
			if (Camera.allCameras[i].name == "hcamera") 
			{
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isPaused) 
		{
			// The editors take mouse and keyboard input, every other platform uses touches.
			if(Platform ==(int)RuntimePlatform.OSXEditor || Platform ==(int)RuntimePlatform.WindowsEditor)
			{
				if (Input.GetAxis("Horizontal")>0) 
				{
					isMouseUp = false;
					// Each editor frame with the key held turns the wheel by 8 degrees per full
					// axis unit.
					total+= Input.GetAxis("Horizontal")*8;
				}
				
				if (Input.GetAxis("Horizontal")<0) 
				{
					isMouseUp = false;
					total+= Input.GetAxis("Horizontal")*8;
				}
				else if (Input.GetAxis("Horizontal")==0) 
				{
					if (!Input.GetMouseButton(0)) isMouseUp = true;
				}
			
				if (Input.GetMouseButtonDown(0) ) 
				{
					{
						OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));	
					}
				}
				if (Input.GetMouseButton(0)) 
				{
					
					{
						OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));			
					}
				}
				else if (Input.GetMouseButtonUp(0)) 
				{
					OnUp();
				}
			}
			else
			{
				if (Input.touchCount == 0) 
				{
					OnUp();
				}
				for (int i = 0; i < Input.touchCount; ++i) 
				{                   
					Touch t = Input.GetTouch(i);
					
					if (t.phase == TouchPhase.Began && isInBounds(t.position)) 
					{
						OnDown(t.position);	
						// steeringTouchPoint records the loop index of the touch that began on the
						// wheel, and only that index ending or cancelling releases it.
						steeringTouchPoint = i;
					}
					if (t.phase == TouchPhase.Moved && isInBounds(t.position))
					{
                        OnDrag(t.position);
                    }
                    else if (t.phase == TouchPhase.Ended) 
					{
						if(i==steeringTouchPoint)
						{
							OnUp();	
						}
                    }
                    else if (t.phase == TouchPhase.Canceled) 
					{
						if(i==steeringTouchPoint)
						{
							OnUp();	
						}
                    }	
				}
			}
		 
			// After release, the wheel moves Utils.getX(14) toward zero per frame and stops
			// exactly at zero rather than overshooting.
			if (isMouseUp) 
			{
				if (total>0) 
				{
					total-= Utils.getX(14);
					if (total<0) 
					{
						total = 0;
						isMouseUp = false;
					}
				}
				else if (total<0) 
				{
					total+= Utils.getX(14);
					if (total>0) 
					{
						total = 0;
						isMouseUp = false;
					}
				}
			}
		}
		
		// A total of 135 gives steerInput 0.5, and -270 gives -1.
		CCV.steerInput = total/270;
	}
		
	private bool isInBounds(Vector2 position)
	{
		// Touch positions count y from the bottom and GUI rects count it from the top, so y is
		// flipped before the test.
		Vector2 flippedTouch = new Vector2(position.x, Screen.height-position.y);
		return steeringRect2.Contains(flippedTouch);
	}
		
	void OnDown(Vector2 touch)
	{
		isMouseUp = false;
		p1 = touch;
		angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width/2,  Screen.height - sty - steeringRect.height/2), p1);
	}
	
	void OnDrag(Vector2 touch)
	{
		// The centre is converted to bottom-up screen coordinates to match the touch position.
		angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width/2,  Screen.height - sty - steeringRect.height/2), touch);		

		//Cap it for the time being
		if(total > 270.0f)
		{
			total = 270.0f;	
		}
		if(total < -270.0f)
		{
			total = -270.0f;	
		}
		
		int a1 = (int) angle1;
		int a2 = (int) angle2;
	
		
		// Change is added only when both angles share a sign. A step crossing the horizontal line
		// through the centre is dropped, which also skips the jump at ±180. With a1 -30 and a2
		// -40, total rises by 10; with 30 and 40, it falls by 10.
		if (a1 != a2) 
		{
			if(a1 <0 && a2 <0)
			{
				total= total + Mathf.Abs(a2) - Mathf.Abs(a1);
			}
			if(a1 >0 && a2 >0)
			{
				total = total + Mathf.Abs(a1) - Mathf.Abs(a2);
			}
			//check for direction
			if (total >= prevtotal) 
			{
				isClockwise = true;
			}
			else if(total <= prevtotal) 
			{
				isClockwise = false;
			}	
			prevtotal = total;
		}

		angle1 = angle2;	
		p1 = touch;
	}	
	
	void OnUp()
	{
		angle1 = angle2;
		isMouseUp = true;
	}
	
	float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// 57.295776 converts Atan2's radians to degrees, giving -180 to 180.
		return Mathf.Atan2(yDiff, xDiff)*57.295776f;
	}
	
	
	void OnGUI()
	{
		if(!isPaused)
		{	
			
			if(total > 270.0f)
			{
				total = 270.0f;	
			}
			
			if(total < -270.0f)
			{
				total = -270;	
			}
				
			GUI.color = new Color32(255, 255, 255, 150);
			GUI.depth = 2;
			GUI.color = new Color32(255, 255, 255, 255);
			
			// The GUI matrix is rotated by total around the wheel centre before drawing, so the
			// texture shows the current angle.
			GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width/2, sty + steeringRect.height/2) );
			if(!GameController.IsGameOver && !GameController.IsGamePaused && GameController.showSteering)
			{
				GUI.DrawTexture(steeringRect, texture_steering);
			}
		}
	}
}
