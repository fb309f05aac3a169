using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Events that can trigger an animation to be played.
	/// </summary>
	//UI播放动画的触发条件
	public enum Trigger
	{
		/// <summary>
		/// The True/False variants fire on only one edge of the hover, press, activate or select
		/// state.
		/// </summary>
		OnClick,	//单击事件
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
