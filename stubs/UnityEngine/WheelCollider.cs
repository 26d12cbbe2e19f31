// Stand-in for Unity's WheelCollider (the race's car controller keeps its wheels' state in it): no physics, the
// values the car's code sets and reads.
namespace UnityEngine
{
	public partial class WheelCollider : Collider
	{
		/// <summary>
		/// rpm is a plain settable field here, unlike Unity, where it is read-only.
		/// </summary>
		public float steerAngle, motorTorque, rpm, radius = 0.4f;
	}
}
