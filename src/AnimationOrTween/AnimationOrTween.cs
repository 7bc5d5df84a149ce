/*
 * Shared enums for animations and tweens: which way to play, whether to disable the object
 * afterwards, how to handle a disabled target, and which input event starts playback.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse		= -1,
		Toggle		= 0,
		Forward		= 1,
	}

	/// <summary>
	/// These values mirror Direction: -1 for after reverse, 1 for after forward, 0 for neither.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse	= -1,
		DoNotDisable		= 0,
		DisableAfterForward	= 1,
	}

	public enum EnableCondition
	{
		DoNothing			= 0,
		EnableThenPlay		= 1,
		IgnoreDisabledState	= 2,
	}

	public enum Trigger
	{
		OnClick				= 0,
		OnHover				= 1,
		OnPress				= 2,
		OnHoverTrue			= 3,
		OnHoverFalse		= 4,
		OnPressTrue			= 5,
		OnPressFalse		= 6,
		OnActivate			= 7,
		OnActivateTrue		= 8,
		OnActivateFalse		= 9,
		OnDoubleClick		= 10,
		OnSelect			= 11,
		OnSelectTrue		= 12,
		OnSelectFalse		= 13,
	}
}
