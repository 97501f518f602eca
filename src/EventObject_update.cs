/// <summary>
/// A stage object GameEvents drives (magic circles, pipes): an event character that can also be
/// touched. isContactEnable 1 makes a magic circle carry whoever touches it to its partner.
/// </summary>
public class EventObject_update : EventScene_Character
{
	public int isContactEnable;
}
