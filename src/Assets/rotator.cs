using UnityEngine;

public class rotator : MonoBehaviour {
	
	float ranX;
	float ranY;
	float ranZ;


	// Use this for initialization
	void Start () 
	{
		ranX=Random.Range (0.005f,0.01f);//random range big-ish here as otherwise barely moves
		ranY=Random.Range (0.005f,0.01f);
		ranZ=Random.Range (0.005f,0.01f);
	}

	// Update is called once per frame
	void Update () 
	{

		// Degrees per frame, so at 60 fps this is 0.3 to 0.6 degrees per second on each axis.
		transform.Rotate (ranX,ranY,ranZ);
	}
}
