/// <summary>
/// The game's event types: listeners of a server reply, and the cells' and views' events.
/// </summary>
public delegate void EventWithNoArgs();
