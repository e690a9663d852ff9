/*
 * Defines DOM-style enumerations and the delegate shapes for script callbacks and new-window
 * notifications.
 */
namespace Xamarin.CrossBrowser
{
	/// <summary>
	/// Values follow the DOM nodeType numbering, so they can be cast directly from a numeric node
	/// type.
	/// </summary>
	public enum NodeType : ushort
	{
		None = 0,
		Element = 1,
		[System.Obsolete]
		Attribute = 2,
		Text = 3,
		[System.Obsolete]
		CDataSection = 4,
		[System.Obsolete]
		EntityReference = 5,
		[System.Obsolete]
		Entity = 6,
		ProcessingInstruction = 7,
		Comment = 8,
		Document = 9,
		DocumentType = 10,
		DocumentFragment = 11,
		[System.Obsolete]
		Notation = 12
	}

	/// <summary>
	/// Numbers match the DOM Event.eventPhase constants.
	/// </summary>
	public enum EventPhase : uint
	{
		None = 0,
		Capturing = 1,
		AtTarget = 2,
		Bubbling = 3
	}

	public delegate void ScriptAction(object thisObject, object[] arguments);

	public delegate object ScriptFunc(object thisObject, object[] arguments);

	/// <summary>
	/// Because cancel is passed by reference, the handler can write a value back to whoever raises
	/// the event.
	/// </summary>
	public delegate void NewWindowEventHandler(string url, string targetFrame, ref bool cancel);
}
