/*
 * Update samples input into fields, and FixedUpdate turns that input into walking velocity, body
 * yaw and camera pitch. Collision callbacks maintain onGround, which gates both jumping and
 * walking. triggerOnGround is cleared by Jump and set on any trigger entry, and it decides when
 * idle input halts the body.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerController : MonoBehaviour
{
    public InputActionAsset InputActions;

    private InputAction moveAction;
    private InputAction sprintAction;
    private InputAction lookAction;
    private InputAction jumpAction;
    private InputAction interactAction;

    private Vector2 move;
    private Vector2 lookRL;
    private Vector2 lookUD;

    public Animator animator;

    private Rigidbody rb;
    public GameObject cameraTransform;

    public float moveSpeed;
    public float sprintMultiplier;
    private bool isSprinting;
    public float jumpSpeed;
    private bool onGround;
    private bool triggerOnGround;
    public float rotateSpeedRL;
    public float rotateSpeedUD;

    void OnEnable()
    {
        InputActions.FindActionMap("Player").Enable();
    }

    void OnDisable()
    {
        InputActions.FindActionMap("Player").Disable();
    }

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    private void Awake()
    {
        moveAction = InputSystem.actions.FindAction("Move");
        sprintAction = InputSystem.actions.FindAction("Sprint");
        lookAction = InputSystem.actions.FindAction("Look");
        jumpAction = InputSystem.actions.FindAction("Jump");
        rb = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        move = moveAction.ReadValue<Vector2>();
        // Yaw input also adds up across frames until Rotating consumes and resets it, so motion
        // between physics steps is kept.
        lookRL += lookAction.ReadValue<Vector2>();
        // Accumulated, not per-frame, so the pitch holds between frames and sums mouse movement.
        lookUD += lookAction.ReadValue<Vector2>();
        if (jumpAction.WasPressedThisFrame() && onGround == true)
        {
            Jump();
        }

        if (sprintAction.IsPressed())
        {
            isSprinting = true;
        }
        else 
        {
            isSprinting = false;
        }
    }

    public void Jump()
    {
        // Cleared so Walking cannot zero the velocity, and cancel this jump, until a trigger is
        // entered again.
        triggerOnGround = false;
        rb.AddForceAtPosition(new Vector3(0, jumpSpeed, 0), Vector3.up, ForceMode.Impulse);
    }

    void FixedUpdate()
    {
        if (onGround == true)
        {
            Walking();
        }
        Rotating();
    }
    private void Walking()
    {
        var currentMove = move;
        if(isSprinting == true)
        {
            currentMove *= sprintMultiplier;
        }
        // For example, move (0,1), sprintMultiplier 2 and moveSpeed 5 on an unscaled body give 10
        // along its forward axis.
        var globalMove = transform.TransformVector(currentMove.x, 0, currentMove.y) * moveSpeed;
        rb.linearVelocity = new Vector3(globalMove.x, rb.linearVelocity.y, globalMove.z);

        // With no input, the whole velocity, vertical included, is zeroed so the body stops
        // instead of sliding.
        if((Mathf.Abs(currentMove.x) + Mathf.Abs(currentMove.y) == 0) && onGround == true && triggerOnGround == true)
        {
            rb.linearVelocity = new Vector3(0, 0, 0);
        }
        // Speed carries the sprint-scaled forward input, which is negative when moving backwards.
        animator.SetFloat("Speed", currentMove.y);
    }

    private void Rotating()
    {
        var playerRotationHorizontal = lookRL.x * rotateSpeedRL * Time.deltaTime;
        lookRL = default;
        // Pitch is clamped to -90..70 and the accumulator is rewritten to match, so input past a
        // limit builds no backlog: with rotateSpeedUD*deltaTime 0.1 and lookUD.y -1000, pitch 100
        // becomes 70 and lookUD.y becomes -700.
        var playerRotationVertical = Mathf.Clamp(-lookUD.y * rotateSpeedUD * Time.deltaTime, -90f, 70f);
        lookUD.y = -playerRotationVertical / (rotateSpeedUD * Time.deltaTime);

        rb.MoveRotation(rb.rotation * Quaternion.Euler(0, playerRotationHorizontal, 0));
        cameraTransform.transform.localEulerAngles = new Vector3(playerRotationVertical, 0, 0);
    }

    void OnCollisionStay(Collision collision)
    {
        // Only the first contact is checked, and a normal within 60 degrees of up counts as
        // ground.
        if (Vector3.Dot(collision.contacts[0].normal, Vector3.up) > 0.5f)
        {
            onGround = true;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        // Leaving any collider clears it, and OnCollisionStay sets it again on the next step while
        // a floor contact remains.
        onGround = false;
    }

    void OnTriggerEnter(Collider other)
    {
        triggerOnGround = true;
    }
}
