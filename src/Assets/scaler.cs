using UnityEngine;

public class scaler : MonoBehaviour {

	float ran;
	Vector3 scaleVector;
	bool goingUp;



	// Use this for initialization
	void Start () {
		ran = Random.Range(0.0005f,0.0001f);//random range big-ish here as otherwise barely moves
		goingUp = true;
	}

	// Update is called once per frame
	void Update () {

		scaleVector = new Vector3(ran, ran, ran);
		gameObject.transform.localScale += scaleVector;//scales the object in volume

		// Grows until any axis reaches 3, then shrinks until any axis reaches 2; goingUp ensures
		// the step flips only once per crossing.
		if(transform.localScale.x >= 3f || transform.localScale.y >= 3f || transform.localScale.z >= 3f)
			{
			if(goingUp==true)
				{
				goingUp = false;
				ran *= -1;
				// Returning skips the lower-bound check on the frame of the flip.
				return;
				}
			}
		
		if(transform.localScale.x <= 2f || transform.localScale.y <= 2f || transform.localScale.z <= 2f)
			{
			if(goingUp==false)
				{
				goingUp = true;
				ran *= -1;
				}
			}
		}
}
