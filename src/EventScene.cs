/// <summary>
/// Base of the story scenes. EndingScene already holds what they use (the message countdown, click
/// gating and counters), so a story scene is an ending scene by another name.
/// </summary>
public class EventScene : EndingScene
{
}
