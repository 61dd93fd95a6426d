/// <summary>
/// A trace of the game-screen button messages, appended to by MyUIButton1 and GameRun.
/// </summary>
public class YWTest {
	public static string str;
}
