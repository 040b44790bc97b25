/*
 * Recognises swipe gestures from touch input each time Swipe is called. The start time and
 * position of a touch are stored when it begins. When it ends less than 0.5 seconds later and more
 * than 50 pixels away, the larger axis of the movement decides the direction.
 */
using UnityEngine;

public class SwipeTouch : MonoBehaviour {

	private Vector2 fingerStartPos = Vector2.zero;
	private bool isSwipe = false;
	private float fingerStartTime = 0.0f;
	private float minSwipeDist = 50f;
	private float maxSwipeTime = 0.5f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Returns left, right, up or down, or an empty string when no swipe qualifies. All touches
	/// share one stored start, and if several touches end in the same call, the last one that
	/// qualifies wins.
	/// </summary>
	public string Swipe() {
		string swipeDir = string.Empty;
		if(Input.touchCount > 0) {
			foreach(Touch touch in Input.touches) {
				switch(touch.phase) {
				case TouchPhase.Began :
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;
					
				case TouchPhase.Canceled:
					isSwipe = false;
					break;
					
				case TouchPhase.Ended:
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;
					
					if(isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
						Vector2 direction = touch.position - fingerStartPos;
						Vector2 swipeType = Vector2.zero;
						
						// Example: a move of (30, -80) has the larger size on y, and Sign(-80) is
						// -1, so the result is down. When both axes are equal in size, the
						// vertical branch decides.
						if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
							swipeType = Vector2.right * Mathf.Sign(direction.x);
							if(swipeType.x == -1) {
								swipeDir = "left";
							} else {
								swipeDir = "right";
							}
						} else {
							swipeType = Vector2.up * Mathf.Sign(direction.y);
							if(swipeType.y == -1) {
								swipeDir = "down";
							} else {
								swipeDir = "up";
							}
						}
					}
				    break;
				}
			}
		}
		return swipeDir;
	}
}
