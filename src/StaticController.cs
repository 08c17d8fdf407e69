/// <summary>
/// Carries the name of the world being played from the planet screen to the game screen.
/// </summary>
public class StaticController {
	public static string planeta;
}
