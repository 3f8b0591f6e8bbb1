// Stand-in for the Tapjoy offer-wall SDK's event types, which ITapjoyEvent names; nothing in the
// game sends events.
public class TapjoyEvent { }

public class TapjoyEventRequest { }
