/// <summary>
/// A tip or error popup: one line of text.
/// </summary>
public class View_Tip : BaseView
{
	public UILabel labelTip;
}
