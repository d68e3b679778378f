/// <summary>
/// The same walk as Wander, for the zombie characters.
/// </summary>
public class WanderZombie : Wander {
}
