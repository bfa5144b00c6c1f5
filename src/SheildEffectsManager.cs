/*
 * Each frame turns SheildEffects on while an active object named Shield is found, and off
 * otherwise.
 */
using UnityEngine;
[System.Serializable]
public class SheildEffectsManager : MonoBehaviour {
	public GameObject ShieldObject;
	public GameObject SheildEffects; 

	public GameObject SettingPanel;

	public virtual  void  Start (){
		
	}
	public virtual  void  Update (){
		ShieldObject = GameObject.Find("Shield");
		if(ShieldObject)
		SheildEffects.active = true; 
		else
			SheildEffects.active = false; 
	}
}
