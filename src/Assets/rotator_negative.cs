using UnityEngine;

public class rotator_negative : MonoBehaviour {
	
	float ranX;
	float ranY;
	float ranZ;
	
	
	// Use this for initialization
	void Start () {
		// Negative steps give turns opposite to rotator's on every axis.
		ranX=Random.Range (-0.01f,-0.005f);//random range big-ish here as otherwise barely moves
		ranY=Random.Range (-0.01f,-0.005f);
		ranZ=Random.Range (-0.01f,-0.005f);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Degrees per frame, so speed follows frame rate.
		transform.Rotate (ranX,ranY,ranZ);
	}
}
