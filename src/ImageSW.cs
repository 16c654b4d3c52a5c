using UnityEngine;
using Vuforia;

/// <summary>
/// Trackable handler of the trial page, registered as DefaultTrackableEventHandler is: SWImaget
/// holds the name of the target in view, and the page's model shows only while it is found.
/// </summary>
public class ImageSW : MonoBehaviour, ITrackableEventHandler {

	public static string SWImaget;
	public GameObject moxing;

	private TrackableBehaviour mTrackableBehaviour;

	void Start(){
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour) {
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
	}

	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus) {
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED ||
		    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
			SWImaget = mTrackableBehaviour.TrackableName;
			moxing.SetActive(true);
		} else {
			SWImaget = null;
			moxing.SetActive(false);
		}
	}
}
