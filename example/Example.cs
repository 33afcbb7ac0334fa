// Does Unity's part for src/.
using static System.Console;
using UnityEngine;
using UnityEngine.InputSystem;
using static UnityEngine.InputSystem.InputSystem;

public static class Example
{
    /// <summary>
    /// Shared by Scene, Frame, Stay and the tests; each Scene call replaces all three.
    /// </summary>
    public static GameObject player, camera, pivot;

    public static void Scene()
    {
        // Through the static import this sets InputSystem.actions; the Player map starts disabled,
        // so the stub reads zero, unpressed input until Enable is called.
        actions = new(new InputActionMap("Player", "Move", "Sprint", "Look", "Jump"));
        player = new();
        player.AddComponent<Rigidbody>();
        var controller = player.AddComponent<PlayerController>();
        controller.InputActions = actions;
        controller.animator = player.AddComponent<Animator>();
        controller.cameraTransform = pivot = new();
        controller.moveSpeed = 5;
        controller.sprintMultiplier = 2;
        controller.jumpSpeed = 7;
        // Per frame, look x of 1 turns 4500 × 0.02 = 90 degrees, and look y of -30 raises the
        // pivot's localEulerAngles.X by 100 × 0.02 × 30 = 60.
        controller.rotateSpeedRL = 4500;
        controller.rotateSpeedUD = 100;
        camera = new();
        camera.AddComponent<CameraMove>().targetTransform = player.transform;
        player.SendMessage("Awake");
        player.SendMessage("OnEnable");
        player.SendMessage("Start");
    }

    /// <summary>
    /// Runs one frame in Unity's order: Update and FixedUpdate on the player, then LateUpdate on
    /// the camera.
    /// </summary>
    public static Vector3 Frame(Vector2 move = default, Vector2 look = default, bool sprint = false, bool jump = false)
    {
        actions.FindAction("Move").value = move;
        actions.FindAction("Look").value = look;
        actions.FindAction("Sprint").pressed = sprint;
        actions.FindAction("Jump").pressed = jump;
        player.SendMessage("Update");
        player.SendMessage("FixedUpdate");
        camera.SendMessage("LateUpdate");
        // Counted after the updates, so a press set above matches the current frame and reads as
        // WasPressedThisFrame only during this call.
        Time.frameCount++;
        // No physics step runs, so this is whatever linearVelocity holds.
        return player.GetComponent<Rigidbody>().linearVelocity;
    }

    /// <summary>
    /// A single contact normal: (0, 1) is flat ground and (1, 0) is a vertical wall.
    /// </summary>
    public static void Stay(float x, float y) => player.SendMessage("OnCollisionStay", new Collision([new(new(x, y, 0))]));

    static void Main()
    {
        Scene();
        var map = actions.FindActionMap("Player");
        var startUp = $"Start-up: map enabled {map.enabled}, cursor {Cursor.lockState}, visible {Cursor.visible}";
        Stay(0, 1);
        WriteLine($"Walk: {Frame(new(0, 1))}, Speed {player.GetComponent<Animator>().GetFloat("Speed")}; sprint: {Frame(new(0, 1), sprint: true)}");
        // Asks for 50 × 100 × 0.02 = 100 degrees of pitch, beyond the 70 that the tests show as
        // the clamp.
        Frame(look: new(1, -50));
        WriteLine($"Look (1, -50), then walk: {Frame(new(0, 1)):F2}, pitch {pivot.transform.localEulerAngles.X}");
        Write($"Jump: {Frame(jump: true)}; ");
        player.SendMessage("OnCollisionExit", new Collision([]));
        Stay(1, 0);
        // Releases jump so that the next Frame counts as a fresh press.
        Frame();
        WriteLine($"after exit, steep contact: Move and Jump leave {Frame(new(0, 1), jump: true)}");
        Stay(0, 1);
        player.SendMessage("OnTriggerEnter", new Collider());
        player.transform.position = new(1, 2, 3);
        WriteLine($"Stop after a trigger: {Frame()}");
        WriteLine($"Camera: {camera.transform.position}, player: {player.transform.position}");
        player.SendMessage("OnDisable");
        WriteLine($"{startUp}; after OnDisable: map enabled {map.enabled}, Move gives {Frame(new(0, 1))}");
        var readme = new Readme { title = "Controls", sections = [new() { heading = "Walk" }] };
        WriteLine($"Readme: {readme.title}: {readme.sections[0].heading}");
    }
}
