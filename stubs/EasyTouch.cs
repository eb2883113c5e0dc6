// Stand-in for the EasyTouch joystick. The host sets the stick's axis; while it is held the
// joystick reports each move, turns XAxisTransform and moves YAxisTransform forward, and the
// frame it is let go it reports the end of the move.
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public EasyJoystick joystick;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);

	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	public Transform XAxisTransform;
	public Transform YAxisTransform;
	/// <summary>x: turning in degrees a second; y: moving in units a second.</summary>
	public Vector2 speed;
	/// <summary>Where the player holds the stick: x turns, y goes forward, each -1..1.</summary>
	public Vector2 axis;
	bool moving;

	void Update()
	{
		var move = new MovingJoystick { joystickName = name, joystick = this, joystickAxis = axis };
		if (axis.x != 0 || axis.y != 0)
		{
			moving = true;
			if (On_JoystickMove != null)
				On_JoystickMove(move);
			if (XAxisTransform)
				XAxisTransform.rotation = Quaternion.Euler(0, axis.x * speed.x * Time.deltaTime, 0) * XAxisTransform.rotation;
			if (YAxisTransform)
				YAxisTransform.position += YAxisTransform.TransformDirection(Vector3.forward) * (axis.y * speed.y * Time.deltaTime);
		}
		else if (moving)
		{
			moving = false;
			if (On_JoystickMoveEnd != null)
				On_JoystickMoveEnd(move);
		}
	}
}
