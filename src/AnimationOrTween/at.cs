/*
 * Declares shared enums, an interface with a single propertyName member and a parameterless
 * delegate, with no behaviour of their own. The Go* enums cover tween state, log levels,
 * duplicate-property rules, shake axes, looping, spline shapes, smoothing, look-at targets and the
 * update loop. The AnimationOrTween namespace adds trigger, direction and enable/disable choices.
 */
using System;
using UnityEngine;

internal class at
{
}

public interface IGenericProperty
{
	string propertyName { get; }
}

public enum GoTweenState
{
	Running,
	Paused,
	Complete,
	Destroyed
}

public enum GoLogLevel
{
	None,
	Info,
	Warn,
	Error
}

public enum GoDuplicatePropertyRuleType
{
	None,
	RemoveRunningProperty,
	DontAddCurrentProperty
}

/// <summary>
/// Values are powers of two so they combine, e.g. Position | Eulers is 5.
/// </summary>
[Flags]
public enum GoShakeType
{
	Position = 1,
	Scale = 2,
	Eulers = 4
}

public enum GoLoopType
{
	RestartFromBeginning,
	PingPong
}

public enum GoSplineType
{
	StraightLine,
	QuadraticBezier,
	CubicBezier,
	CatmullRom
}

public enum GoSmoothingType
{
	Lerp,
	Slerp
}

public enum GoLookAtType
{
	None,
	NextPathNode,
	TargetTransform
}

public enum GoUpdateType
{
	Update,
	LateUpdate,
	FixedUpdate,
	TimeScaleIndependentUpdate
}

public delegate void JumpDelegate();

namespace AnimationOrTween
{
	[Serializable]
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
	[Serializable]
	public enum Direction
	{
		/// <summary>
		/// Toggle is 0 between them, so Reverse and Forward are -1 and +1.
		/// </summary>
		Reverse = -1,
		Toggle,
		Forward,
	}
	[Serializable]
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay,
		IgnoreDisabledState,
	}
	[Serializable]
	public enum DisableCondition
	{
		/// <summary>
		/// These use the same numbers as Direction: -1 for reverse, 1 for forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
