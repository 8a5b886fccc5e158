/*
 * Drives a tracked vehicle from W, A, S and D. Each held key on its own spins the wheel objects
 * about their local x axis, scrolls both track textures and then moves or turns the vehicle, so
 * held keys add together. W and S move along local z, while A and D yaw about y with the two
 * tracks scrolling in opposite directions.
 */
using UnityEngine;

public class SimpleControl : MonoBehaviour {
	
	/// <summary>
	/// These arrays and both track objects must be assigned in the Inspector, because they are
	/// dereferenced on every frame that a key is held.
	/// </summary>
	public GameObject[] LeftWheels;
	public GameObject[] RightWheels;
	public GameObject LeftTrack;
	public GameObject RightTrack;
	public float wheelsSpeed = 2f;
	public float tracksSpeed = 2f;
	public float forwardSpeed = 1f;
	public float rotateSpeed = 1f;

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.W))	{
			foreach (GameObject wheel in LeftWheels) {
				// Driving straight gives left and right wheels opposite signs, while turning (A,
				// D) gives both sides the same sign.
				wheel.transform.Rotate(new Vector3(Time.deltaTime * wheelsSpeed,0f,0f));
			}
			foreach (GameObject wheel in RightWheels) {
				wheel.transform.Rotate(new Vector3(Time.deltaTime * -wheelsSpeed,0f,0f));
			}		
			// The offset grows without wrapping; for example, tracksSpeed 2 at 60 frames per
			// second adds about 0.033 per frame.
			LeftTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * tracksSpeed);
			RightTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * tracksSpeed);
			transform.Translate(new Vector3(0f,0f,Time.deltaTime * forwardSpeed));
		}
		
		if(Input.GetKey(KeyCode.S))	{
			foreach (GameObject wheel in LeftWheels) {
				wheel.transform.Rotate(new Vector3(Time.deltaTime * -wheelsSpeed,0f,0f));
			}
			foreach (GameObject wheel in RightWheels) {
				wheel.transform.Rotate(new Vector3(Time.deltaTime * wheelsSpeed,0f,0f));
			}		
			LeftTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * -tracksSpeed);
			RightTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * -tracksSpeed);
			transform.Translate(new Vector3(0f,0f,Time.deltaTime * -forwardSpeed));			
		}
		
		if(Input.GetKey(KeyCode.A))	{
			foreach (GameObject wheel in LeftWheels) {
				wheel.transform.Rotate(new Vector3(Time.deltaTime * wheelsSpeed,0f,0f));
			}
			foreach (GameObject wheel in RightWheels) {
				wheel.transform.Rotate(new Vector3(Time.deltaTime * wheelsSpeed,0f,0f));
			}		
			LeftTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * tracksSpeed);
			RightTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * -tracksSpeed);
			// A yaws by a negative angle and D by a positive one, each scaled by rotateSpeed and
			// frame time.
			transform.Rotate(new Vector3(0,Time.deltaTime * -rotateSpeed,0));			
		}
		
		if(Input.GetKey(KeyCode.D))	{
			foreach (GameObject wheel in LeftWheels) {
				wheel.transform.Rotate(new Vector3(Time.deltaTime * -wheelsSpeed,0f,0f));
			}
			foreach (GameObject wheel in RightWheels) {
				wheel.transform.Rotate(new Vector3(Time.deltaTime * -wheelsSpeed,0f,0f));
			}		
			LeftTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * -tracksSpeed);
			RightTrack.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0, Time.deltaTime * tracksSpeed);
			transform.Rotate(new Vector3(0,Time.deltaTime * rotateSpeed,0));			
		}
	}
}
