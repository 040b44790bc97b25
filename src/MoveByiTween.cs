/*
 * On start, slides its own object vertically by an amount chosen from its tag, after a 0.1 second
 * delay: -4.7 units for txtSelectPlayer, 4 for Navbar and 8 for NavbarAfterGame; any other tag
 * leaves it where it is.
 */
using UnityEngine;

public class MoveByiTween : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		if(transform.tag == "txtSelectPlayer") {
			iTween.MoveBy(gameObject, iTween.Hash("y", -4.7f, "easeType", "easeInOutCirc", "loopType", "none", "delay", 0.1));
		} else if(transform.tag == "Navbar") {
			iTween.MoveBy(gameObject, iTween.Hash("y", 4f, "easeType", "easeInOutCirc", "loopType", "none", "delay", 0.1));
		} else if(transform.tag == "NavbarAfterGame") {
			iTween.MoveBy(gameObject, iTween.Hash("y", 8f, "easeType", "easeInOutCirc", "loopType", "none", "delay", 0.1));
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
