/*
 * Runs the settings panel and keeps three stored preferences in step with their on-screen widgets.
 * On start it writes a default of 1 for GameMode, Sound and Music when they are missing, then
 * shows each stored value with checkbox or radio textures. In play, a left-click raycast picks the
 * widget by its tag. The widget's current texture is read as its state, flipped, and the new 0 or
 * 1 is written to PlayerPrefs; the music checkbox also stops or starts the audio object. The close
 * button slides the panel up by 10 units.
 */
using UnityEngine;

public class SettingScript : MonoBehaviour {
	
	public GameObject goSound;
	public GameObject goMusic;
	public GameObject goClose;
	public GameObject goAcc;
	public GameObject goTouch;
	public Texture2D texChecked;
	public Texture2D texUnchecked;
	public Texture2D texClose;
	public Texture2D texCloseHover;
	public Texture2D texRadioChecked;
	public Texture2D texRadioUnchecked;
	public GameObject goAudio;
	
	// Use this for initialization
	void Start () {
		// GameMode 1 selects the goTouch radio and 0 selects the goAcc radio. Any other stored
		// value leaves both radios with the textures they already had.
		if(!PlayerPrefs.HasKey("GameMode")) {
			PlayerPrefs.SetInt("GameMode", 1);
		}
	
		if(PlayerPrefs.GetInt("GameMode") == 1) {
			goTouch.renderer.material.mainTexture = texRadioChecked;
			goAcc.renderer.material.mainTexture = texRadioUnchecked;
		} else if(PlayerPrefs.GetInt("GameMode") == 0) {
			goTouch.renderer.material.mainTexture = texRadioUnchecked;
			goAcc.renderer.material.mainTexture = texRadioChecked;
		}
		
		if(!PlayerPrefs.HasKey("Sound")) {
			Debug.Log("first time and now setting sound key");
			PlayerPrefs.SetInt("Sound", 1);
		} else {
			Debug.Log("not first time and it has sound key");
		}
		
		if(!PlayerPrefs.HasKey("Music")) {
			Debug.Log("first time and now setting music key");
			PlayerPrefs.SetInt("Music", 1);
		} else {
			Debug.Log("not first time and it has music key");
		}
		
		// A value other than 0 or 1 leaves the checkbox texture as it was. A later click on it
		// then does nothing, because the click code only reacts to the checked or unchecked
		// texture.
		if(PlayerPrefs.GetInt("Music") == 0) {
			goMusic.renderer.material.mainTexture = texUnchecked;
		} else if(PlayerPrefs.GetInt("Music") == 1) {
			goMusic.renderer.material.mainTexture = texChecked;
		}
		
		if(PlayerPrefs.GetInt("Sound") == 0) {
			goSound.renderer.material.mainTexture = texUnchecked;
		} else if(PlayerPrefs.GetInt("Sound") == 1) {
			goSound.renderer.material.mainTexture = texChecked;
		}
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
				if(hit.collider.tag == "CloseBtn") {
					Debug.Log("Close");
					iTween.MoveBy(gameObject, iTween.Hash("y", 10f, "easeType", "easeInOutCirc", "loopType", "none", "delay", 0.1));
					goClose.renderer.material.mainTexture = texCloseHover;
				}else if(hit.collider.tag == "ChkMusic") {
					// The texture showing is the checkbox state. Music is stopped, not paused, so
					// turning it back on plays the clip from the start.
					if(goMusic.renderer.material.mainTexture == texChecked) {
						goMusic.renderer.material.mainTexture = texUnchecked;
						PlayerPrefs.SetInt("Music", 0);
						if(goAudio.audio.isPlaying) {
							goAudio.audio.Stop();
						}
					} else if(goMusic.renderer.material.mainTexture == texUnchecked) {
						goMusic.renderer.material.mainTexture = texChecked;
						PlayerPrefs.SetInt("Music", 1);
						if(!goAudio.audio.isPlaying) {
							goAudio.audio.Play();
						}
					}
				}else if(hit.collider.tag == "ChkSound") {
					if(goSound.renderer.material.mainTexture == texChecked) {
						goSound.renderer.material.mainTexture = texUnchecked;
						PlayerPrefs.SetInt("Sound", 0);
					} else if(goSound.renderer.material.mainTexture == texUnchecked) {
						goSound.renderer.material.mainTexture = texChecked;
						PlayerPrefs.SetInt("Sound", 1);
					}
				} else if(hit.collider.tag == "radTouch") {
					// Clicking either radio flips both and stores the matching GameMode. So
					// clicking the touch radio while it is already selected moves the selection to
					// goAcc.
					if(goTouch.renderer.material.mainTexture == texRadioChecked) {
						goTouch.renderer.material.mainTexture = texRadioUnchecked;
						goAcc.renderer.material.mainTexture = texRadioChecked;
						PlayerPrefs.SetInt("GameMode", 0);
					} else if(goTouch.renderer.material.mainTexture == texRadioUnchecked) {
						goTouch.renderer.material.mainTexture = texRadioChecked;
						goAcc.renderer.material.mainTexture = texRadioUnchecked;
						PlayerPrefs.SetInt("GameMode", 1);
					}
				} else if(hit.collider.tag == "radAcc") {
					// The same flip from the goAcc side: 0 is stored when goAcc becomes selected,
					// and 1 when goTouch does.
					if(goAcc.renderer.material.mainTexture == texRadioChecked) {
						goAcc.renderer.material.mainTexture = texRadioUnchecked;
						goTouch.renderer.material.mainTexture = texRadioChecked;
						PlayerPrefs.SetInt("GameMode", 1);
					} else if(goAcc.renderer.material.mainTexture == texRadioUnchecked) {
						goAcc.renderer.material.mainTexture = texRadioChecked;
						goTouch.renderer.material.mainTexture = texRadioUnchecked;
						PlayerPrefs.SetInt("GameMode", 0);
					}
				}
			}
		}
		else if(Input.GetMouseButtonUp(0)) {
			// Only the close button has a pressed look, so releasing the mouse resets only its
			// texture.
			goClose.renderer.material.mainTexture = texClose;
		}
	}
}
