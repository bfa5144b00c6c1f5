/*
 * Each frame reloads the HUD, volume and first-play values from PlayerPrefs and applies them to
 * the HUD object and listener volume; in SceneWithUI, Escape toggles a settings panel, pausing
 * time while it shows and saving when it opens.
 */
using UnityEngine;
[System.Serializable]
public class LoadManager : MonoBehaviour {
	public float Volume = 1f;
	public int Hud = 1;

	public GameObject HudObject;
	public AudioListener Cam;
	public GameObject SettingObject;

	public int FirstPlay = 0;
	
	public virtual void  Start (){
		Load();
	}
	public virtual void  Update (){
		Load();
		// Missing PlayerPrefs keys read as 0, so before any save these defaults apply instead.
		if (FirstPlay == 0){
			Hud = 1;
			Volume = 1f;
		}
		
		if (Application.loadedLevelName == "SceneWithUI" && Input.GetKeyDown (KeyCode.Escape)){
			if(SettingObject.active){
				SettingObject.active = false;
				Time.timeScale = 1;
			}
			else{
				SettingObject.active = true;
				Time.timeScale = 0;
				FirstPlay = 1;
				Save();
			}
		}
		
		if (Hud == 1){
			HudObject.active = true;
		}
		else{
			HudObject.active = false;
		}
		
		AudioListener.volume = Volume;
	}
	public virtual  void  Save (){
		PlayerPrefs.SetInt("FirstPlay", FirstPlay);
		PlayerPrefs.SetInt("Hud", Hud);
		PlayerPrefs.SetFloat("Volume", Volume);
	}
	public virtual  void  Load (){
		Hud = PlayerPrefs.GetInt("Hud");
		FirstPlay = PlayerPrefs.GetInt("FirstPlay");
		Volume = PlayerPrefs.GetFloat("Volume");
	}
}
