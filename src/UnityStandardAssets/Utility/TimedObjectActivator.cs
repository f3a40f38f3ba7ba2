/*
 * Schedules timed actions on other objects, listed in the inspector. In Awake, each entry starts a
 * coroutine that waits its delay and then activates, deactivates or reloads the scene. Destroy
 * entries are handed to Unity's delayed Destroy instead. Coroutines belong to this component, so
 * they stop if it is disabled or destroyed first, while a delayed Destroy still happens.
 */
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

			public Action action;

			public float delay;
		}

		[Serializable]
		public class Entries
		{
			public Entry[] entries;
		}

		public Entries entries = new Entries();

		private void Awake()
		{
			// All entries are scheduled at once, so their delays count from Awake and not from
			// each other. For example, delays of 1 and 3 fire at 1 and 3 seconds.
			foreach (Entry entry in this.entries.entries)
			{
				switch (entry.action)
				{
				case Action.Activate:
					StartCoroutine(this.Activate(entry));
					break;
				case Action.Deactivate:
					StartCoroutine(this.Deactivate(entry));
					break;
				case Action.Destroy:
					Destroy(entry.target, entry.delay);
					break;
				case Action.ReloadLevel:
					StartCoroutine(this.ReloadLevel(entry));
					break;
				}
			}
		}

		private IEnumerator Activate(Entry entry)
		{
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
		}

		private IEnumerator Deactivate(Entry entry)
		{
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
		}

		private IEnumerator ReloadLevel(Entry entry)
		{
            yield return new WaitForSeconds(entry.delay);
            // Reloads the scene that is currently loaded, by its build index, which starts it from
            // a fresh state.
            Application.LoadLevel(Application.loadedLevel);
		}
	}
}
