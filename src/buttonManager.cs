/*
 * Holds handlers for buttons: PlayManager loads the scene named LevelToLoad and QuitManager quits
 * the application.
 */
using UnityEngine;
[System.Serializable]
public class buttonManager : MonoBehaviour {
	public string LevelToLoad = string.Empty;
	public virtual  void  Start (){
		
		
	}
	public virtual  void  QuitManager (){
		Application.Quit();
	}
	public virtual  void  PlayManager (){
		Application.LoadLevel(LevelToLoad);
	}
	public virtual  void  Update (){}
}
