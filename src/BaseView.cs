using UnityEngine;

/// <summary>
/// A popup view: close() tells closeEvent's listeners and removes the view.
/// </summary>
public class BaseView : MonoBehaviour
{
	public event EventWithNoArgs closeEvent;

	public void close()
	{
		if (closeEvent != null)
		{
			closeEvent();
		}
		Destroy(gameObject);
	}
}
