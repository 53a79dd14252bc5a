/// <summary>
/// A command to run later, such as the scene to show once the game is paused or an ad is closed.
/// </summary>
public delegate void CommandDelegate();
