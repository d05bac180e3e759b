namespace AnimationOrTween
{
	/// <summary>
	/// All the conditions needed to play a tween, and what values causes them to play.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Unity saves enum fields as numbers, so inserting or reordering members changes saved
		/// triggers.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	};

	/// <summary>
	/// Direction the trigger may take. Checks the current trigger state.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	};

	/// <summary>
	/// What to do when the animation is complete.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction: -1 reverse, 1 forward, 0 neither.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	};

	/// <summary>
	/// What to do when the starting condition is met.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
