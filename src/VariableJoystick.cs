/// <summary>
/// Enumerations naming joystick types and the axis options a joystick can use.
/// </summary>
public enum JoystickType { Fixed, Floating, Dynamic }
public enum AxisOptions { Both, Horizontal, Vertical }
