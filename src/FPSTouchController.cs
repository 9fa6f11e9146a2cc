/*
 * Touch controls for the player. A touch near the on-screen joystick drives walking through
 * CharacterMotor. A touch on the right half of the screen turns the camera up and down and the
 * body sideways. Each frame the touch positions are reduced to a start and a current point. Their
 * difference sets the stick graphic, clamped to 100 pixels, and a walking direction of full
 * length. A jump request set by Jump is cleared again in FixedUpdate.
 */
using UnityEngine;
using CraftGame;

public class FPSTouchController : MonoBehaviour {

    private float pitch = 0.0f;
    private float yaw = 0.0f;
    private float rotationX = 0.0F;
	private float rotationY = 0.0F;

    private Vector2 touchMovePosAct;
    private Vector2 touchMovePosBegin;
    /// <summary>
    /// Screen position the joystick graphic is put back to every frame; touches are measured from
    /// it.
    /// </summary>
    private Vector2 jostickStartPos = new Vector2(150, 150);
    private Transform joyStickMoveTransform;
	private Transform stickMoveTransform;
    public GameObject joyStickMove;
    public GameObject stickMove;
	private Quaternion originalRotation;
    public float rotateSpeed;
    public float maximumRotationX = 360f;
	public float minimumRotationX = -360F;
	public float maximumRotationY = 90F;
	public float minimumRotationY = -90F;
    private CharacterMotor motor;
    private Transform cameraTransform;

    void Start()
    {
        joyStickMoveTransform = joyStickMove.transform;
        stickMoveTransform = stickMove.transform;

        motor = GetComponent<CharacterMotor>();
        cameraTransform = Camera.main.GetComponent<Transform>();
        // Make the rigid body not change rotation
   		if (GetComponent<Rigidbody>())
  		    GetComponent<Rigidbody>().freezeRotation = true;

		originalRotation = cameraTransform.localRotation;
    }


    void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                // Only touches within 150 pixels of the joystick move the player. A new touch
                // fixes the drag origin.
                if (Vector3.Distance(touch.position, joyStickMove.transform.position) < 150)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        touchMovePosBegin = touch.position;
                    }

                    if (touch.phase == TouchPhase.Ended)
                    {
                        // Lifting the finger sets both points to the joystick position, so the
                        // drag difference becomes zero and walking stops.
                        touchMovePosBegin = joyStickMoveTransform.position;
                        touchMovePosAct = joyStickMoveTransform.position;
                    }
                    else
                    {
                        touchMovePosAct = touch.position;
                    }
                }


                // kamera
                if (touch.position.x > Screen.width / 2)
                {
                    // camera rotation
                    if (touch.phase == TouchPhase.Moved)
                    {
                        pitch = touch.deltaPosition.y * Time.deltaTime * rotateSpeed;
                        yaw = touch.deltaPosition.x * Time.deltaTime * rotateSpeed;
                        cameraTransform.Rotate(-pitch, 0, 0);
                        transform.Rotate(0, yaw, 0);
                    }

                    // With a single touch on the right half, the drag is reset, so looking around
                    // alone never keeps the player walking.
                    if (Input.touchCount < 2)
                    {
                        touchMovePosBegin = joyStickMoveTransform.position;
                        touchMovePosAct = joyStickMoveTransform.position;
                    }
                }
            }
        }
        else
        {
            // With no touches, both points sit on the joystick, giving zero movement.
            touchMovePosBegin = joyStickMoveTransform.position;
            touchMovePosAct = joyStickMoveTransform.position;
        }



        /*                  JOYSTICK_MOVE                   */
        // joy and stick back to start pos
        joyStickMoveTransform.position = jostickStartPos;

        // For example, a drag of (30, 40) moves the stick 50 pixels. A drag of (120, 160) is 200
        // long, so the stick stops at (60, 80) from the origin.
        Vector2 diffVector = touchMovePosAct - touchMovePosBegin;
        //stick maximum distance = 100
        if (diffVector.magnitude < 100)
        {

            stickMoveTransform.position = touchMovePosBegin + diffVector;
        }
        else
        {
            stickMoveTransform.position = touchMovePosBegin + diffVector.normalized * 100;
        }

        // movement
        diffVector = diffVector.normalized;
        motor.inputMoveDirection = transform.rotation * new Vector3(diffVector.x, 0, diffVector.y);
    }

    void FixedUpdate()
    {
        // The jump flag is cleared each physics step, so a Jump call lasts at most until the next
        // FixedUpdate.
        motor.inputJump = false;
    }

    public void Jump()
    {
        Debug.Log("call jump");
        motor.inputJump = true;
    }
}
