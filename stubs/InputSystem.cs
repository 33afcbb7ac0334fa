// Stand-in for Unity's Input System package.
namespace UnityEngine.InputSystem;

public static class InputSystem
{
    public static InputActionAsset actions;
}

public class InputActionAsset(params InputActionMap[] actionMaps)
{
    /// <summary>
    /// A missing name throws here, as First does, while Unity's FindActionMap and FindAction return
    /// null unless asked to throw.
    /// </summary>
    public InputActionMap FindActionMap(string name) => actionMaps.First(map => map.name == name);
    public InputAction FindAction(string name) => actionMaps.SelectMany(map => map.actions).First(action => action.name == name);
}

public class InputActionMap(string name, params string[] actionNames)
{
    public string name = name;
    public bool enabled;
    public InputAction[] actions => field ??= actionNames.Select(actionName => new InputAction(this, actionName)).ToArray();

    public void Enable() => enabled = true;
    public void Disable() => enabled = false;
}

public class InputAction(InputActionMap map, string name)
{
    public string name = name;
    public Vector2 value;
    int? pressedFrame;

    public bool pressed
    {
        set => pressedFrame = value ? pressedFrame ?? Time.frameCount : null;
    }

    public T ReadValue<T>() => (T)(object)(map.enabled ? value : default);
    public bool IsPressed() => map.enabled && pressedFrame != null;
    public bool WasPressedThisFrame() => IsPressed() && pressedFrame == Time.frameCount;
}
