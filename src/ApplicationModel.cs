/// <summary>
/// Carries the run's time text from the game scene to the end screen.
/// </summary>
public class ApplicationModel {
    public static string currentTime;
}
