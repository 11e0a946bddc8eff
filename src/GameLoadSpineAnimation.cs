/*
 * Half a second after Start, hooks the skeleton's Complete event so that the next finished
 * animation switches it to looping "idle2".
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class GameLoadSpineAnimation : MonoBehaviour
{
	public SkeletonAnimation loadanimation;

	private void Start()
	{
		StartCoroutine(OnWaitAnimation());
	}

	private void Update()
	{
	}

	private IEnumerator OnWaitAnimation()
	{
		yield return new WaitForSeconds(0.5f);
		if (loadanimation != null)
		{
			loadanimation.state.Complete += loadingRunAnimoter;
		}
	}

	public void loadingRunAnimoter(Spine.TrackEntry _entry)
	{
		loadanimation.loop = true;
		loadanimation.AnimationName = "idle2";
		// Unhooking here makes the switch happen once; later completions do not call this method
		// again.
		loadanimation.state.Complete -= loadingRunAnimoter;
	}
}
