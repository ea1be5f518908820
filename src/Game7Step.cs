/// <summary>
/// Shared base for the game 7 steps.
/// </summary>
public class Game7Step : BaseTeachingStep
{

}
