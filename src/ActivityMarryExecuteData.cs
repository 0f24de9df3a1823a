/// <summary>
/// A marry execute reply: a JSON boolean isRight and an integer gainedSP.
/// </summary>
public class ActivityMarryExecuteData
{
	public bool isRight;
	public int gainedSP;
}
