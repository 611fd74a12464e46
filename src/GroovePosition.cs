/// <summary>
/// Four corners, left or right by up or down, named like the board's egg rows.
/// </summary>
public enum GroovePosition {LeftUp, LeftDown, RightUp, RightDown};
