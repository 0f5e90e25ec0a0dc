// Stand-in for the EVP vehicle-physics asset (not here): its input component drives the vehicle's
// Rigidbody plainly (throttle along the heading, braking, steering in proportion to speed), and its
// pause component holds the vehicle still.
using System;
using UnityEngine;

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
		public float forwardInput;
		public float reverseInput;
		public float handbrakeInput;
		public float steerInput;
		// m/s², m/s and degrees turned per metre driven
		public float acceleration = 4;
		public float topSpeed = 12;
		public float brake = 12;
		public float coast = 2;
		public float turn = 4;

		void Update ()
		{
			Rigidbody body = GetComponent<Rigidbody> ();
			RigidbodyPause hold = GetComponent<RigidbodyPause> ();
			float speed = Vector3.Dot (body.velocity, transform.forward);
			float throttle = forwardInput - reverseInput;
			if (hold != null && hold.pause) {
				speed = 0;
			} else if (handbrakeInput > 0 || throttle == 0) {
				float slow = (handbrakeInput > 0 ? brake : coast) * Time.deltaTime;
				speed = Math.Abs (speed) <= slow ? 0 : speed - Math.Sign (speed) * slow;
			} else {
				speed = Math.Clamp (speed + throttle * acceleration * Time.deltaTime, -topSpeed, topSpeed);
			}
			transform.Rotate (0, steerInput * turn * speed * Time.deltaTime, 0);
			body.velocity = transform.forward * speed;
		}
	}

	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;
	}
}
