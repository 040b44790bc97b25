/*
 * Gives the next and previous buttons a pressed look. A left-click raycast from the main camera
 * puts the hit button's hover texture on it, and releasing the mouse puts the normal textures back
 * on both.
 */
using UnityEngine;

public class PlayerSelection : MonoBehaviour {
	
	public Texture2D texNext;
	public Texture2D texPrevious;
	public Texture2D texNextHover;
	public Texture2D texPreviousHover;
	public GameObject goNext;
	public GameObject goPrevious;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var screenPos = Input.mousePosition;
			screenPos.z = 20;
			var worldPos = Camera.main.ScreenToWorldPoint(screenPos);
			Debug.DrawRay(new Vector3(0,0,-10),worldPos,Color.red);
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.collider.tag == "NextBtn") {
					Debug.Log("Next");
					goNext.renderer.material.mainTexture = texNextHover;
				} else if(hit.collider.name == "PreviousBtn") {
					Debug.Log("Previous");
					goPrevious.renderer.material.mainTexture = texPreviousHover;
				}
			}
		} else if(Input.GetMouseButtonUp(0)) {
			goNext.renderer.material.mainTexture = texNext;
			goPrevious.renderer.material.mainTexture = texPrevious;
		}
	}
}
