/*
 * Keyboard and mouse controller built on CharacterController. Each frame it walks from the
 * Vertical and Horizontal axes and jumps on Space. It also turns the body from the mouse totals
 * kept in rotationX and rotationY.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float speed;
	public float jumpSpeed;
    public float gravity;

	public float sensitivityX = 15F;
	public float sensitivityY = 15F;

    public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;

	CharacterController characterController;
    private Vector3 moveDirection = Vector3.zero;
	float moveForward ;
	float moveSide ;

	float rotationX = 0F;
	float rotationY = 0F;

	private Quaternion originalRotation;

	// Use this for initialization
	void Start () {
		characterController = GetComponent<CharacterController>();
		originalRotation = transform.localRotation;
	}

	void Update () {
		moveForward = Input.GetAxis("Vertical");
		moveSide = Input.GetAxis("Horizontal");
		Move ( moveForward, moveSide);

		// The mouse movement is added to running totals, so the view is an absolute angle from
		// originalRotation rather than a per-frame turn.
		rotationX = rotationX + Input.GetAxis("Mouse X") * sensitivityX;
  		rotationY = rotationY + Input.GetAxis("Mouse Y") * sensitivityY;

  		Look(rotationX, rotationY);

	}
	
	void Move(float pMoveForward, float pMoveSide){
		// Input is taken only on the ground. In the air the last direction is kept, and only
		// gravity changes it.
		if (characterController.isGrounded) {
			moveDirection = new Vector3(pMoveSide, 0, pMoveForward);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;

			if (Input.GetKeyDown (KeyCode.Space))
			{
				moveDirection.y = jumpSpeed ;
			}
		}

		// Gravity builds up each frame. For example, gravity 20 at 0.02 s per frame lowers the
		// vertical speed by 0.4 every frame.
		moveDirection.y -= gravity * Time.deltaTime;
		characterController.Move(moveDirection * Time.deltaTime);
	}

	/// <summary>
	/// Yaw is taken about world up and pitch about the negative right axis, both relative to
	/// originalRotation.
	/// </summary>
	void Look(float pRotationX, float pRotationY) {

   		// Allow enough movement to make a complete 360
   		pRotationX = Mathf.Clamp(pRotationX, minimumX, maximumX);

   //Allow enough movement to make a complete 360
  		 pRotationY = Mathf.Clamp(pRotationY, minimumY, maximumY);

   		// Multiply the rotations together to get a complete rotation from the starting rotaion
 		Quaternion xQuaternion = Quaternion.AngleAxis(pRotationX, Vector3.up);
   		Quaternion yQuaternion = Quaternion.AngleAxis(pRotationY, -Vector3.right);

  		 transform.localRotation = originalRotation * xQuaternion * yQuaternion;
  	}
}
