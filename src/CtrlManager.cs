/*
 * Plays the player's crawl and idle clips from the Move_Turn_Joystick, listening to EasyJoystick's
 * static move events while enabled. Each move also points the joystick's axis transforms at
 * Player.
 */
using UnityEngine;

public class CtrlManager : MonoBehaviour
{
	private Transform Player;

	private void Start()
	{
		Player = GameObject.Find("Player").transform;
	}

	private void OnEnable()
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	private void OnDisable()
	{
		// The events are static, so the handlers are removed both on disable and on destroy.
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	private void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	private void On_JoystickMoveEnd(MovingJoystick move)
	{
		if (move.joystickName == "Move_Turn_Joystick")
		{
			animation.CrossFade("idleStandPoseAgressive");
		}
	}

	private void On_JoystickMove(MovingJoystick move)
	{
		// Movement never interrupts the two bite clips.
		if (move.joystickName == "Move_Turn_Joystick" && !animation.IsPlaying("biteFloor") && !animation.IsPlaying("biteStandPoseAgressive"))
		{
			move.joystick.XAxisTransform = Player;
			move.joystick.YAxisTransform = Player;
			// Both branches play crawl. Any nonzero vertical input crawls, while purely sideways
			// input changes no clip.
			if (Mathf.Abs(move.joystickAxis.y) > 0f && Mathf.Abs(move.joystickAxis.y) < 0.5f)
			{
				animation.CrossFade("crawl");
			}
			else if (Mathf.Abs(move.joystickAxis.y) >= 0.5f)
			{
				animation.CrossFade("crawl");
			}
		}
	}
}
