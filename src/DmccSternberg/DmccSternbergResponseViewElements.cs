/*
 * References to the two response buttons.
 */
using BGC.MonoUtility;
using UnityEngine;
using NewMuri.Core;
using NewMuri;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace DmccSternberg
{
	public class DmccSternbergResponseViewElements : CoreResponseViewElements
	{
		public DmccSternbergResponseItemViewElements itemA;
		public DmccSternbergResponseItemViewElements itemB;

		/// <summary>
		/// Both buttons start hidden, and ShowButtons activates them when a trial is presented.
		/// </summary>
		private void Start()
		{
            itemA.container.gameObject.SetActive(false);
            itemB.container.gameObject.SetActive(false);
		}
	}
}
