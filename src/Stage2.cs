/// <summary>
/// Story stages: TUTORIAL is the stage of the ending (SlaveControl starts it at 1000), where the
/// stage change waits until the ending has been shown.
/// </summary>
public class Stage2
{
	public const int TUTORIAL = 1000;
}
