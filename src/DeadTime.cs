/*
 * Destroys its game object deadTime seconds after it awakes.
 */
using UnityEngine;
[System.Serializable]
public class DeadTime : MonoBehaviour {
	public float deadTime;
	public virtual void  Awake (){
		Destroy(gameObject, deadTime);
	}
}
