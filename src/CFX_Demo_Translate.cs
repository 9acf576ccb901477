/*
 * Rotates the object randomly once, then moves it along its local axis each frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
	public bool gravity;
	Vector3 dir;
	public float speed=30.0f;
	public Vector3 rotation=Vector3.forward;
	public Vector3 axis=Vector3.forward;

	void Start () {
		dir=new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f,360f));
		// The default rotation randomizes only the z angle.
		dir.Scale(rotation);
		transform.localEulerAngles=dir;
	}
	
	void Update () {
		transform.Translate(axis*speed*Time.deltaTime,Space.Self);
	}
}
