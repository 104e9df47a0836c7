namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation or tween will play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle is 0, between the signs of the two playing directions.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Whether an enabled object can play the animation or tween.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Whether the animation or tween gets disabled when playback is complete.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signs match Direction: DisableAfterReverse pairs with Reverse and DisableAfterForward
		/// with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// When an event listener gets triggered, the animations can be made to play in a different way.
	/// </summary>

	public enum Trigger
	{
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
	}
}
