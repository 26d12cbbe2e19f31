using UnityEngine;

// The car kit's controller on a car: engine, gears and wheels. RCar2 drives the car and sets the inputs; this keeps
// the speed, gear, engine RPM and wheel state that the meters and the network read.
public class CarAI_CKIT : MonoBehaviour
{
	public WheelCollider FrontLeftWheelCollider;
	public WheelCollider FrontRightWheelCollider;
	public WheelCollider RearLeftWheelCollider;
	public WheelCollider RearRightWheelCollider;

	public float maxspeed = 160;		// km/h
	public float motorInput;			// 0..1
	public float boostInput;			// 0..1
	public float speed;					// km/h
	public float EngineRPM;
	public float minEngineRPM = 1000;
	public float maxEngineRPM = 6000;
	public int currentGear;
	public int totalGears = 5;
	public float engineTorque = 400;

	void Update()
	{
		// The factor 3 turns the speed into the figure treated as km/h here. RCar2 divides by 3 to
		// go back, so the two factors must stay equal. For example, 20 m/s gives 60.
		speed = rigidbody.velocity.magnitude * 3f;

		// each gear covers an equal share of the top speed; the engine turns up within it
		float fShare = maxspeed / totalGears;
		// With maxspeed 160 and 5 gears, each gear covers 32. A speed of 100 gives gear 3 and fIn
		// (100-96)/32 = 0.125, so the RPM is 1625. Above 160 the gear stays at 4 and the RPM is
		// clamped to 6000.
		currentGear = Mathf.Clamp((int)(speed / fShare), 0, totalGears - 1);
		float fIn = (speed - currentGear * fShare) / fShare;
		EngineRPM = minEngineRPM + (maxEngineRPM - minEngineRPM) * Mathf.Clamp01(fIn);

		// A full boost doubles the torque.
		float fTorque = engineTorque * motorInput * (1 + boostInput);
		WheelCollider[] wheels = { FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider };
		foreach (WheelCollider w in wheels)
		{
			if (!w) continue;
			w.rpm = (speed / 3f) / (2 * Mathf.PI * w.radius) * 60f;
			w.motorTorque = fTorque;
		}
	}
}
