/// <summary>
/// The same walk as Wander, for the girl characters.
/// </summary>
public class WanderGirl : Wander {
}
