/// <summary>
/// Told by SocketClass about its connection and each reply; it is called on a thread-pool thread.
/// </summary>
public interface SocketClassListener
{
	void finishConnection();
	void failedConnection();
	void receiveJSON(string pJson);
}
