/// <summary>
/// Type of PlyerMStright's animationManager field, which nothing uses.
/// </summary>
public class AnimationManager
{
}
