using System.Collections.Generic;

/// <summary>
/// The game's event types: listeners of a server reply, and the cells' and views' events.
/// </summary>
public delegate void EventWithNoArgs();
public delegate void EventWithInt(int pValue);
public delegate void EventWithFloat(float pValue);
public delegate void EventWithLongList(List<long> pValues);
