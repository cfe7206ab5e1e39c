using UnityEngine;
using System.Collections;

// *** lots of calls to gameobject SetActive in PM and elsewhere can involve a known timing problem
// *** where states don't get set immediately, so lets watch our stuff with coroutines
// *** lots of other general things might belong in this class over time.

public class GeneralStuff : MonoBehaviour {
	
	
	public void SetActiveState_fromHOTWeen (GameObject theGameObj, bool theActive) {
		theGameObj.SetActive (theActive);
	}

	public void SetActiveState_fromDOTWeen (GameObject theGameObj, bool showOrHide) {
		theGameObj.SetActive (showOrHide);
	}

	/// <summary>
	/// WaitForSeconds uses scaled time. This does nothing unless started with StartCoroutine, and
	/// it stops if the caller is disabled.
	/// </summary>
	public IEnumerator SetActiveState_withDelay_Coroutine (GameObject theGameObj, bool theSetActive, float interval) {
		yield return new WaitForSeconds (interval);
		theGameObj.SetActive (theSetActive);
	}

}
