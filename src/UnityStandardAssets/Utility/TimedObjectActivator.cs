using System;
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class TimedObjectActivator : MonoBehaviour
	{
		public enum Action
		{
			Activate,
			Deactivate,
			Destroy,
			ReloadLevel,
			Call
		}

		[Serializable]
		public class Entry
		{
			public GameObject target;

			public TimedObjectActivator.Action action;

			public float delay;
		}

		[Serializable]
		public class Entries
		{
			public TimedObjectActivator.Entry[] entries;
		}

		public TimedObjectActivator.Entries entries = new TimedObjectActivator.Entries();

		/// <summary>
		/// All entries start together here, so each delay counts from Awake, not from the entry
		/// before it.
		/// </summary>
		private void Awake()
		{
			TimedObjectActivator.Entry[] entryArray = this.entries.entries;
			for (int i = 0; i < entryArray.Length; i++)
			{
				TimedObjectActivator.Entry entry = entryArray[i];
				switch (entry.action)
				{
				case TimedObjectActivator.Action.Activate:
					base.StartCoroutine(this.Activate(entry));
					break;
				case TimedObjectActivator.Action.Deactivate:
					base.StartCoroutine(this.Deactivate(entry));
					break;
				case TimedObjectActivator.Action.Destroy:
					// The engine schedules this destroy itself, so it needs no coroutine and still
					// fires if this object is deactivated.
					UnityEngine.Object.Destroy(entry.target, entry.delay);
					break;
				case TimedObjectActivator.Action.ReloadLevel:
					base.StartCoroutine(this.ReloadLevel(entry));
					break;
				}
			}
		}

		private IEnumerator Activate(TimedObjectActivator.Entry entry)
		{
            // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the action back.
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
		}

		private IEnumerator Deactivate(TimedObjectActivator.Entry entry)
		{
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
		}

		private IEnumerator ReloadLevel(TimedObjectActivator.Entry entry)
		{
            yield return new WaitForSeconds(entry.delay);
            // Reloads the scene now loaded, which restarts this component and its timers.
            Application.LoadLevel(Application.loadedLevel);
		}
	}
}
