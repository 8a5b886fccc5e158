using UnityEngine;

public class waiting : MonoBehaviour {

	public UISprite m_sprWaiting;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Spins at 100 degrees per second about z, independent of frame rate.
	    m_sprWaiting.transform.Rotate( new Vector3( 0.0f, 0.0f, Time.deltaTime * 100.0f ) );
	}
}
