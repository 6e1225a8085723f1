/*
 * Spins its object about its own Z axis at one degree per second.
 */
using UnityEngine;

public class sky_rotate : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update ()
	{
		//Z回転
		transform.Rotate(0,0,1*Time.deltaTime);
	}
}
