/*
 * Backs a menu screen where buttons set the HUD flag and a slider sets volume, both stored in
 * PlayerPrefs under the keys LoadManager reads; Start loads them, and Update copies the slider
 * into Volume while it shows and switches the HUD markers.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class MenuManager : MonoBehaviour {
	public float Volume = 1f;
	public int Hud = 1;
	public GameObject HudOn;
	public GameObject HudOff;
	public int FirstPlay;
	public bool Setting = false;
	public Slider VolumeSlider;
	
	public  string leaderboard ="LEADERBOARD_ID_PLACEHOLDER"; //Leaderboard iD
	public  string achievement ="ACHIEVEMENT_ID_PLACEHOLDER";  // achievement iD
	public  string incremental ="INCREMENTAL_ACHIEVEMENT_ID_PLACEHOLDER"; // achievement iD (incremental)
	public  string messages = string.Empty;
	
	public virtual  void  XManager (){
		Time.timeScale = 1;
	}
	public virtual  void  VolumeManager ( float sliderValue  ){
		// A slider value of 0.5 stores a Volume of 1.5.
		sliderValue += 1;
		Volume = sliderValue;
	}
	public virtual  void  Start (){
		VolumeSlider.value = Volume;
		Load();
		
		// With no prior save FirstPlay reads 0, so Hud and volume fall back to 1.
		if (FirstPlay == 0){
			Hud = 1;
			Volume = 1f;
			VolumeSlider.value = 1f;
		}
	}
	public virtual  void  HudOnManager (){
		Hud = 1;
	}
	public virtual  void  HudOffManager (){
		Hud = 0;
	}
	public virtual  void  Save (){
		
		// FirstPlay becomes 1 before the values are written, so the first save counts.
		FirstPlay = 1;
		PlayerPrefs.SetInt("FirstPlay", FirstPlay);
		PlayerPrefs.SetInt("Hud", Hud);
		PlayerPrefs.SetFloat("Volume", Volume);
		Volume = VolumeSlider.value;
	}
	public virtual  void  Load (){
		FirstPlay = PlayerPrefs.GetInt("FirstPlay");
		Hud = PlayerPrefs.GetInt("Hud");
		Volume = PlayerPrefs.GetFloat("Volume");
		VolumeSlider.value = Volume;
	}
	public virtual  void  Update (){
		if (VolumeSlider.gameObject.active)
			Setting = true;
		else
			Setting = false;
		
		if (Setting)
			Volume = VolumeSlider.value;
		
		// A Hud of 1 shows HudOn and hides HudOff; any other value does the reverse.
		if (Hud == 1){
			HudOn.active = true;
			HudOff.active = false;
		}
		else
		{
			HudOn.active = false;
			HudOff.active = true;
		}
	}
}
