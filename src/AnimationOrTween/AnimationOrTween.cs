namespace AnimationOrTween
{
	/// <summary>
	/// Animation's play direction. Used with [Animation].
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The numeric values act as a sign: -1 reverse, 1 forward, 0 toggles.
		/// </summary>
		Reverse = -1,
		Toggle  = 0,
		Forward = 1,
	}

	/// <summary>
	/// Uses the same -1/0/1 sign as Direction, so a play direction can be matched against it.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable        = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do when the [PlayTween] is triggered.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing, just try to play the animation. Doesn't play sound either.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable targeted game object, then attempt to play the animation.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// Attempt to play the animation without enabling the game object.
		/// </summary>

		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// What kind of input will trigger the animation.
	/// </summary>

	public enum Trigger
	{
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13,
	}
}
