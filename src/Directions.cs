/// <summary>
/// Two facing values, with left fixed at 0 and right at 1.
/// </summary>
public enum Directions
{
    left = 0, right = 1
}
