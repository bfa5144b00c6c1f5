/*
 * Waits two seconds of scaled time after starting, then loads the scene named LevelToLoad.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class FenvabexManager : MonoBehaviour {
	public string LevelToLoad = string.Empty;

	public virtual IEnumerator Start (){
		yield return new WaitForSeconds (2);
		Application.LoadLevel (LevelToLoad);
	}
	public virtual  void  Update (){}
}
