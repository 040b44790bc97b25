using UnityEngine;

public class SwipePlayer : MonoBehaviour {

	private SwipeTouch swipeTouch;
	// Use this for initialization
	void Start () {
		swipeTouch = GetComponent<SwipeTouch>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Polled every frame. An empty string means no swipe finished this frame.
		string swipeDir = swipeTouch.Swipe();
		if(swipeDir != string.Empty) {
			EtceteraAndroid.showToast("swipe direction (by calling function) = " + swipeDir, true);
		}
	}
}
