/// <summary>
/// Button: both pedals at the bottom left. Cursor: left and right cursor controls, with reverse
/// beside gas.
/// </summary>
public enum ControlType { Button, Cursor }
