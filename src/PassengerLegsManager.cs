/*
 * Every frame finds the object tagged Passenger_slots and reparents this object under it.
 */
using UnityEngine;
[System.Serializable]
public class PassengerLegsManager : MonoBehaviour {
	public  GameObject Jeep;
	public virtual  void  Start (){
	}
	public virtual  void  Update (){
		Jeep = GameObject.FindWithTag("Passenger_slots");
		gameObject.transform.parent = Jeep.transform;
	}
}
