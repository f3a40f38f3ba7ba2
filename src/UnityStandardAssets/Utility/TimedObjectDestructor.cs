/*
 * Destroys its own GameObject m_TimeOut seconds after Awake, timed with Invoke.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class TimedObjectDestructor : MonoBehaviour
	{
		[SerializeField]
		private bool m_DetachChildren;

		[SerializeField]
		private float m_TimeOut = 1f;

		private void Awake()
		{
			Invoke("DestroyNow", this.m_TimeOut);
		}

		private void DestroyNow()
		{
			if (this.m_DetachChildren)
			{
				// Detaching first makes the children root objects, so they survive when this
				// object is destroyed.
				transform.DetachChildren();
			}
			DestroyObject(gameObject);
		}
	}
}
