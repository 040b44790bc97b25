/*
 * Pauses and resumes the game from the Escape key or a click on the pause button. It switches
 * Time.timeScale between 0 and 1, swaps the button texture between play and pause, and pauses or
 * resumes the music object when the Music preference is 1. The result is stored in the static
 * paused flag, and a click reads the button's texture to decide what to do.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	private GameObject goMusic;
	private GameObject goPlayer;
	public static bool paused = false;
	public Texture2D texPlayBtn;
	public Texture2D texPauseBtn;
	public GUIText pauseText;
	
	// Use this for initialization
	void Start () {
		goMusic = GameObject.Find("Music_emp");
	}
	
	/// <summary>
	/// Returns the new paused state. Only a time scale of exactly 0 counts as paused; any other
	/// value is treated as running and gets paused.
	/// </summary>
	bool togglePause() {
		if(Time.timeScale == 0) {
			renderer.material.mainTexture = texPauseBtn;
			if(PlayerPrefs.GetInt("Music") == 1) {
				if(!goMusic.audio.isPlaying) {
					goMusic.audio.Play();
				}
			}
			Time.timeScale = 1;
			return false;
		} else {
			renderer.material.mainTexture = texPlayBtn;
			if(PlayerPrefs.GetInt("Music") == 1) {
				if(goMusic.audio.isPlaying) {
					goMusic.audio.Pause();
				}
			}
			Time.timeScale = 0;
			return true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("Paused by pause script: " + paused);
		if(Input.GetKeyDown(KeyCode.Escape)) {
			paused = togglePause();
		}
		
		if(Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var screenPos = Input.mousePosition;
			screenPos.z = 20;
			var worldPos = Camera.main.ScreenToWorldPoint(screenPos);
			Debug.DrawRay(new Vector3(0,0,-10),worldPos,Color.red);
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.collider.tag == "PauseBtn") {
					Debug.Log("Pause");
					// A click while the pause texture shows pauses the game and also sets
					// HT_HatController.pausePlayer. A click while the play texture shows only
					// resumes it.
					if(renderer.material.mainTexture == texPauseBtn) {
						paused = togglePause();
						HT_HatController.pausePlayer = true;
					} else if(renderer.material.mainTexture == texPlayBtn) {
						paused = togglePause();
					}
				}
			}
		}
		else if(Input.GetMouseButtonUp(0)) {
		}
	}
}
