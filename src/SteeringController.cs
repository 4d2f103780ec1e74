/*
 * Draws an on-screen steering wheel with IMGUI and turns pointer movement around its centre into a
 * steer value for VehicleControl. Mouse and horizontal-axis input in the editor, and touches on
 * devices, go through OnDown, OnDrag and OnUp, which add the wheel's turn in degrees to total.
 * steer is total divided by maxRotation. After release, Update moves total back toward zero, and
 * OnGUI clamps total and rotates the wheel texture by it.
 */
using UnityEngine;

public class SteeringController : MonoBehaviour {

	public delegate void deledation(float f);
	public static event deledation onrotated;

	public Camera orthoCamera;
	bool flag=false,isMouseUp;
	public float maxRotation;

	Rect steeringRect;
	public Texture2D text;
	float stx, sty;
	Vector2 p1,p2;
	float angleforwheelrotation;
	float angle2,angle1;
	float total,prevtotal;

	bool isClockwise;
	bool isPaused;
	float steer;
	RuntimePlatform Platform;
	RaycastHit hit,hit2;
	int fingerID;

	/// <summary>
	/// Scales from an 800x480 layout to the real screen; for example, 40 on a 1600-wide screen
	/// gives 80.
	/// </summary>
	private float getX(float valX){
		return valX/800*Screen.width;
	}
	
	private float getY(float valY){
		return valY/480f*Screen.height;
	}

	void Pause(bool val){
		isPaused=val;
	}

	// Use this for initialization
	void Start () {
		stx=getX(40);
		sty=getY(330);
		flag= false;
		// Both sides use getX, so the rect stays square: 150 layout units. On an 800x480 screen it
		// sits at (40, 330) in y-down GUI coordinates.
		steeringRect=new Rect(stx, sty, getX (120) / 0.8f, getX (120) / 0.8f);
		Platform = Application.platform;
	}

	public float getRotation(){
		// steer reaches ±1 when total hits ±maxRotation, but only ±0.8 is passed on.
		return Mathf.Clamp(steer, -0.8f, 0.8f);
	}

	void Update () {

		// Reads the steer left by the previous frame, because input is handled below.
		VehicleControl.steerAmount = getRotation ();

		if (isPaused == false) {
			int n = Input.touchCount;

			if (Platform == RuntimePlatform.WindowsEditor || Platform == RuntimePlatform.OSXEditor) {

				if (Input.GetAxis ("Horizontal")>0){
					isMouseUp = false;
					// Adds up to 8 degrees per frame, scaled by the axis; the clamp to
					// ±maxRotation happens later in OnDrag and OnGUI.
					total += Input.GetAxis("Horizontal")*8;
					steer = total / maxRotation;
				}else if (Input.GetAxis ("Horizontal")<0){
					isMouseUp = false;
					total += Input.GetAxis("Horizontal")*8;
					steer = total / maxRotation;
				}
				else if (Input.GetMouseButtonDown (0)) {
					OnDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				}

				if (Input.GetMouseButton (0)) {
					OnDrag (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));

				} else if (Input.GetMouseButtonUp (0)) {
					OnUp ();
				}
			} else {
				// Having no touches counts as a release, so the wheel returns to centre.
				if(n==0){
					OnUp();
				}
				for (int i = 0; i < Input.touchCount; i++) {
					Touch t = Input.GetTouch (i);
					// A touch must start inside the wheel to take control; only that fingerId's
					// moves and end are followed after that.
					if (t.phase == TouchPhase.Began && isInBounds (t.position)) {
						OnDown (t.position);
						fingerID = t.fingerId;
					} else if (t.phase == TouchPhase.Moved && isInBounds (t.position) && fingerID == t.fingerId) {
						OnDrag (t.position);
					} else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
						if (t.fingerId == fingerID) {
							OnUp ();
							fingerID = -1;
						}
					}
				}
				
			}

			if (isMouseUp) {

				// Returns to centre by 14 per frame; for example, 40 goes to 26, then 12, then -2,
				// which is set to 0 and ends the return.
				if (total > 0.0f) {
					total -= 14;
					if (total < 0.0f) {
						total = 0.0f;
						isMouseUp = false;
					}
					steer = total / maxRotation;
				} else if (total < 0.0f) {
					total += 14;
					if (total > 0.0f) {
						total = 0.0f;
						isMouseUp = false;
					}
					steer = total / maxRotation;
				}
			}
		}
	}

	bool isInBounds (Vector2 position) {
		// Touch y runs upward and GUI rects run downward, so y is flipped before the test.
		Vector2 point = new Vector2(position.x,Screen.height- position.y);
		return steeringRect.Contains (point);
	}

	void OnDown (Vector2 touch) {
		isMouseUp = false;
		p1 = touch;
			// The centre here is in y-up screen coordinates, so it matches the raw pointer
			// position.
			angle1 = GetAngleOfLineBetweenTwoPoints (new Vector2(stx+steeringRect.width/2,Screen.height-sty-steeringRect.height/2),p1);
	}

	void OnDrag (Vector2 touch) {
		
		angle2 =GetAngleOfLineBetweenTwoPoints(new Vector2(stx+steeringRect.width/2,Screen.height-sty-steeringRect.height/2),touch);
		
		if (total > maxRotation) {
			total=maxRotation;
		}
		if (total< -maxRotation) {
			total=-maxRotation;
		}
		// total changes only when both angles lie on the same side of the horizontal line through
		// the centre. A drag across it is dropped for that frame, which avoids the jump of nearly
		// 360 where Atan2 wraps at ±180. Clockwise motion raises total: -30 to -40 adds 10, and 50
		// to 40 also adds 10.
		if (angle1 != angle2) {
			if (angle1 < 0.0f && angle2 < 0.0f) {
				total = total + Mathf.Abs (angle2) - Mathf.Abs (angle1);
				steer = total / maxRotation;
			}
			if (angle1 > 0.0f && angle2 > 0.0f) {
				total = total + Mathf.Abs (angle1) - Mathf.Abs (angle2);
				steer = total / maxRotation;
			}
			if (total >= prevtotal) {
				isClockwise = true;
			} else if (total <= prevtotal) {
				isClockwise = false;
			}
			prevtotal = total;
		}
		
		angle1 = angle2;
		p1 = touch;
	}

	void OnUp () {
		// Makes a later drag without a fresh OnDown measure from the last angle.
		angle1 = angle2;
		isMouseUp = true;
	}

	float GetAngleOfLineBetweenTwoPoints (Vector2 p1, Vector2 p2) {
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Returns degrees from -180 to 180.
		return Mathf.Atan2(yDiff,xDiff) * Mathf.Rad2Deg;
	}

	void OnGUI () {
		if (transform != null) {
			if (total > maxRotation) {
				total=maxRotation;
			}
			if (total< -maxRotation) {
				total=-maxRotation;
			}
			GUI.depth = 2;
			// The pivot uses y-down GUI coordinates. A positive total turns the texture clockwise,
			// matching the clockwise drag that produced it.
			GUIUtility.RotateAroundPivot(total, new Vector2(stx+steeringRect.width/2,sty+steeringRect.height/2));
			GUI.DrawTexture(steeringRect, text);
		}
	}

}
