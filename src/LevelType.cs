/*
 * Handles clicks on the difficulty-selection panel. A left-button press is raycast from the main
 * camera, and the tag of the collider it hits decides the action. Each difficulty button stores
 * its index in the static levelType, shows its hover texture and loads a scene. The close button
 * slides the panel object up by 9 units. Releasing the button restores all four normal textures.
 */
using UnityEngine;

public class LevelType : MonoBehaviour {

	public GameObject goEasy;
	public GameObject goModerate;
	public GameObject goIntermidiate;
	/// <summary>
	/// Static, so it keeps its value after the scene load: 0 for the Easy scene, 1 for Normal and 2
	/// for Hard.
	/// </summary>
	public static int levelType;
	public Texture2D texEasy;
	public Texture2D texEasyHover;
	public Texture2D texNormal;
	public Texture2D texNormalHover;
	public Texture2D texHard;
	public Texture2D texHardHover;
	public GameObject goClose;
	public GameObject goLevelType;
	public Texture2D texClose;
	public Texture2D texCloseHover;
	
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
			// The ray stops at 100 units, so colliders farther from the camera cannot be clicked,
			// and only the first collider hit is checked.
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.collider.tag == "LevelEasy") {
					Debug.Log("Level Easy Selected");
					levelType = 0;
					goEasy.renderer.material.mainTexture = texEasyHover;
					Application.LoadLevel("Easy");
				}else if(hit.collider.tag == "LevelModerate") {
					Debug.Log("Level Moderate Selected");
					levelType = 1;
					goModerate.renderer.material.mainTexture = texNormalHover;
					Application.LoadLevel("Normal");
				}else if(hit.collider.tag == "LevelIntermidiate") {
					Debug.Log("Level Intermidiate Selected");
					levelType = 2;
					goIntermidiate.renderer.material.mainTexture = texHardHover;
					Application.LoadLevel("Hard");
				}else if(hit.collider.tag == "CloseLevelBtn") { 
					iTween.MoveBy(goLevelType, iTween.Hash("y", 9f, "easeType", "easeInOutCirc", "loopType", "none", "delay", 0.1));
					goClose.renderer.material.mainTexture = texCloseHover;
				}
			}
		} else if(Input.GetMouseButtonUp(0)) {
			goEasy.renderer.material.mainTexture = texEasy;
			goModerate.renderer.material.mainTexture = texNormal;
			goIntermidiate.renderer.material.mainTexture = texHard;
			goClose.renderer.material.mainTexture = texClose;
		}
	}
}
