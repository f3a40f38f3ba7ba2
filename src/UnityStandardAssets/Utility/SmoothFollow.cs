/*
 * Keeps the camera a fixed distance behind its target and turns it to face the target. The
 * camera's yaw and height ease toward the target's, while its horizontal offset is recomputed
 * every frame. It runs in LateUpdate, so it follows the target's position after that frame's
 * movement.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		[SerializeField]
		private Transform target;

		[SerializeField]
		private float rotationDamping;

		[SerializeField]
		private float heightDamping;

		[SerializeField]
		private float distance = 10f;

		[SerializeField]
		private float height = 5f;

		private void Start()
		{
		}

		private void LateUpdate()
		{
			if (!this.target)
			{
				return;
			}
			float targetAngle = this.target.eulerAngles.y;
			float targetHeight = this.target.position.y + this.height;
			float currentAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// The blend factor is damping times frame time. A damping of 0 means the camera never
			// turns or rises, while larger values track faster.
			currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, this.rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, targetHeight, this.heightDamping * Time.deltaTime);
			Quaternion rotation = Quaternion.Euler(0f, currentAngle, 0f);
			// The camera is placed distance units back along the damped yaw. For example, yaw 90
			// with distance 10 puts it 10 units toward negative x from the target. The damped
			// height then replaces y.
			transform.position = this.target.position;
			transform.position -= rotation * Vector3.forward * this.distance;
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
			transform.LookAt(this.target);
		}
	}
}
