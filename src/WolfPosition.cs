/// <summary>
/// Four positions, left or right by up or down, in the same order that GroovePosition uses.
/// </summary>
public enum WolfPosition {LeftUp, LeftDown, RightUp, RightDown};
