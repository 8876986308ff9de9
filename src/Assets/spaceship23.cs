using UnityEngine;

public class spaceship23 : MonoBehaviour 
{
	Vector3 moveDirection;
	CharacterController controller;

	float speed = 1f;
	Vector3 moveUpAndDown = Vector3.zero;
	float jumpSpeed = 2f;
	float gravity = 10f;

	// Use this for initialization
	void Start () 
	{
		moveDirection = Vector3.zero;
		controller = GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update () 
	{
		//left alt boosts speed a lot
		if (Input.GetKeyDown(KeyCode.LeftAlt))
			{
			// Holding both Alt keys compounds to 375; releasing either resets speed to 1.
			speed *= 75f;
			}
		if (Input.GetKeyUp(KeyCode.LeftAlt))
			{
			speed = 1f;
			}

		//right alt boosts speed a little
		if (Input.GetKeyDown(KeyCode.RightAlt))
			{
			speed *= 5f;
			}
		if (Input.GetKeyUp(KeyCode.RightAlt))
			{
			speed = 1f;
			}

		// Needs an input axis named "Forward", or GetAxis throws; Horizontal drives y and Vertical
		// drives z.
		moveDirection = new Vector3(Input.GetAxis("Forward"), Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		// Makes movement relative to the ship's facing.
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		controller.Move(moveDirection * Time.deltaTime);

		//move up
		if (Input.GetButton("Jump"))
			{
			moveUpAndDown.y = jumpSpeed;
			// Subtracting a negative adds: at speed 1 and 60 fps, y becomes about 2.167, mirroring
			// the -2.167 for moving down.
			moveUpAndDown.y -= gravity * -speed * Time.deltaTime;
			controller.Move(moveUpAndDown * Time.deltaTime);
			}

		//move down
		if (Input.GetButton("Fire1"))
			{
			moveUpAndDown.y = -jumpSpeed;
			moveUpAndDown.y -= gravity * speed * Time.deltaTime;
			controller.Move(moveUpAndDown * Time.deltaTime);
			}
	}
}
