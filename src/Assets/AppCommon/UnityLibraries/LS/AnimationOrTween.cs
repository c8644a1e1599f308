using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Possible EventDelegate conditions.
	/// </summary>
	
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
	
	/// <summary>
	/// Possible DisableAllChildren conditions.
	/// </summary>
	
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}
	
	/// <summary>
	/// Direction to animate in.
	/// </summary>
	
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	/// <summary>
	/// List of all supported triggers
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
