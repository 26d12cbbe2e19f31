// A swipe of the gesture library: its direction in degrees (0 right, 90 up, 180 left, 270 down),
// sent to the scene's objects as the message OnSwipe.
public class SwipeInfo
{
	/// <summary>
	/// Degrees counter-clockwise from screen right, so 90 is up and 270 is down.
	/// </summary>
	public float angle;
}
