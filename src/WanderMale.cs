/// <summary>
/// The same walk as Wander, for the male characters.
/// </summary>
public class WanderMale : Wander {
}
