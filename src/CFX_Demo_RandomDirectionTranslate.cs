/*
 * Moves the object each frame along a direction chosen once in Start, plus a gravity drift when
 * enabled.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public bool gravity;
	Vector3 dir;
	public float speed=30.0f;
	public Vector3 baseDir=Vector3.zero;
	public Vector3 axis=Vector3.forward;

	void Start () {
		dir=new Vector3(Random.Range(0f,360f),Random.Range(0f,360f),Random.Range(0f,360f)).normalized;
		// With the default forward axis only z survives, so motion runs along local z.
		dir.Scale(axis);
		dir+=baseDir;
	}
	
	void Update () {
		transform.Translate(dir*speed*Time.deltaTime);
		if(gravity)
		{
		    transform.Translate(Physics.gravity*Time.deltaTime);
		}
	}
}
