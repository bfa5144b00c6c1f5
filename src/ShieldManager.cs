/*
 * Each frame, unless SettingPanel is active, doubles time scale while an active object named
 * Shield exists and restores 1 otherwise.
 */
using UnityEngine;
[System.Serializable]
public class ShieldManager : MonoBehaviour {
	public GameObject ShieldObject;
	public GameObject SheildEffects; 

	public GameObject SettingPanel;

	public virtual  void  Start (){
		
		
	}
	public virtual  void  Update (){
		ShieldObject = GameObject.Find("Shield");
		if(!SettingPanel.active)
		if (ShieldObject)
			Time.timeScale = 2;
		else
			Time.timeScale = 1;
	}
}
