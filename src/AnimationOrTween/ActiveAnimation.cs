using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Which direction to animate the values.
	/// </summary>

	//设置正反方向
	public enum Direction
	{
		/// <summary>
		/// The numeric values act as signs, so negative means backward and positive forward.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Conditions for enabling the game object being animated.
	/// </summary>

	//设置启动条件  正向enable播放
	public enum EnableCondition
	{
		/// <summary>
		/// Only two conditions; zero leaves the object's active state alone.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Conditions for disabling the game object being animated.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Matches Direction: -1 reverse, 1 forward, 0 neither.
		/// </summary>
		DisableAfterReverse = -1,	//反向后禁用
		DoNotDisable = 0,
		DisableAfterForward = 1,	//正向后禁用
	}
}
