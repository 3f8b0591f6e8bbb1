/// <summary>
/// Each callback passes the event it concerns, so one listener can track several events. The send
/// result arrives through SendEventSucceeded or SendEventFailed.
/// </summary>
public interface ITapjoyEvent
{
	/// <summary>
	/// Called when the send event completes without errors.
	/// </summary>
	void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);
	
	/// <summary>
	/// Called when the Tapjoy service returns an error in processing of the send event request.
	/// </summary>
	void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
	
	/// <summary>
	/// Called if there is content for the event and it is ready to show.
	/// The default behavior for content which is ready to show is to present it as soon as it is ready unless this function is implemented.
	/// </summary>
	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	
	/// <summary>
	/// Called when content for the event is about to appear.
	/// </summary>
	void ContentDidAppear(TapjoyEvent tapjoyEvent);

	/// <summary>
	/// Called when content for the event is about to disappear.
	/// </summary>
	void ContentDidDisappear(TapjoyEvent tapjoyEvent);

	/// <summary>
	/// Called when content has requested a custom action. Currently, Tapjoy does not return any actions.
	/// </summary>
	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);
}
