/*
 * Moves this object along x by device tilt: past 0.2 either way it moves speed units per second,
 * then x is clamped between 1.28 and 10.
 */
using UnityEngine;
[System.Serializable]
public class VR_control_by_TELBERIA : MonoBehaviour {
	public float speed = 10f;
	public Vector3 dir = Vector3.zero;
	public virtual  void  Update (){
		dir.x = Input.acceleration.x;
		dir.y = Input.acceleration.y;
		
		if (dir.x > 0.2f)
		{
			transform.position = new Vector3
				(transform.position.x + speed * Time.deltaTime,
				 transform.position.y, 
				 transform.position.z);
		}
		
		if (dir.x < -0.2f)
		{
			transform.position = new Vector3
				(transform.position.x - speed * Time.deltaTime,
				 transform.position.y, 
				 transform.position.z);
		}
		
		if (transform.position.x <= 1.28f)
		{
			transform.position = new Vector3
				(1.28f, 
				 transform.position.y, 
				 transform.position.z);
		}
		// Clamping follows the move, so a frame that overshoots to 10.05 ends at 10.
		if (transform.position.x >= 10f)
		{
			transform.position = new Vector3
				(10f, 
				 transform.position.y, 
				 transform.position.z);
		}
	}
}
