/*
 * Shows or hides the children of a Vuforia image target as its tracking status changes, and
 * forwards each change to scene objects by name. Start registers this handler with the
 * TrackableBehaviour on the same object, and Vuforia then calls OnTrackableStateChanged, which
 * picks OnTrackingFound or OnTrackingLost. On found it enables child renderers and colliders,
 * resets shared state when the target differs from the last one found, and sends Jihuo with a
 * number taken from this object's name. On lost it disables them, moves ARcame to came's pose,
 * sets the back button and sends Xiaoshi. The static cun is shared by every handler instance.
 */
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ITrackableEventHandler interface.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour,
                                                ITrackableEventHandler
    {
        #region PRIVATE_MEMBER_VARIABLES
 
        /// <summary>
        /// Set in Start; if no TrackableBehaviour is attached, it stays null and the handler is
        /// never registered.
        /// </summary>
        private TrackableBehaviour mTrackableBehaviour;
		public GameObject ARcame;
		public GameObject came;
		public static Vector3 Q01;
		public static Quaternion Q02;
		public static Quaternion Q03;
		/// <summary>
		/// Name of the last target found by any handler, because the field is static; it starts as
		/// "q", so the first target found differs from it and triggers a reset.
		/// </summary>
		public static string cun="q";

		public GameObject backButton;
        #endregion // PRIVATE_MEMBER_VARIABLES



        #region PUBLIC_METHODS

        /// <summary>
        /// Implementation of the ITrackableEventHandler function called when the
        /// tracking state changes.
        /// </summary>
        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
        {
            // Three statuses count as found; any other status, such as NOT_FOUND, takes the lost
            // path.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED )
            {
                OnTrackingFound();
            }
            else
            {
                OnTrackingLost();
            }
        }

        #endregion // PUBLIC_METHODS



        #region PRIVATE_METHODS


        private void OnTrackingFound()
        {

			// Passing true also collects components on inactive children, so they are enabled as
			// well and show once those children are activated.
			Renderer[] rendererComponents =GetComponentsInChildren<Renderer>(true);
			Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
			 
			// Enable rendering: 
			foreach (Renderer component in rendererComponents) {
				component.enabled = true;
			}
         
			// Enable colliders: 
			foreach (Collider component in colliderComponents) {
				component.enabled = true;
			}

			backButton.SetActive(false);
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
			// Found-side forwarding happens only when Save.Activation is 1; the lost path has no
			// such check.
			if(Save.Activation == 1)
			{
				// The reset runs only when the target changes. Finding 001, losing it and finding
				// 001 again skips the reset, while finding 002 next resets the textures and sends
				// Rest before cun is updated.
				if (cun != mTrackableBehaviour.TrackableName.ToString ()) {
					//重置关闭所有纹理；
					GameObject.Find("GrabTexture").GetComponent <UIManager>().RestetTexture();
					Debug.Log(cun);
					//重置所有模型位置、纹理
					GameObject.Find("Main Camera").SendMessage("Rest",1);
					cun=mTrackableBehaviour.TrackableName.ToString();
					Debug.Log(cun);
				}
				
				// The GameObject name picks the number: "001" to "015" send Jihuo with 1 to 15,
				// and any other name sends nothing.
				if(this.name=="001"){
					  
					GameObject.Find("GrabTexture").SendMessage("Jihuo",1);
				}else if(this.name=="002"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",2);
				}
				else if(this.name=="003"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",3);
				}
				else if(this.name=="004"){
					
					GameObject.Find("GrabTexture").SendMessage("Jihuo",4);
				}	
				else if(this.name=="005"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",5);
				} 	
				else if(this.name=="006"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",6);
				}
				else if(this.name=="007"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",7);
				}	
				else if(this.name=="008"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",8);
				}
				else if(this.name=="009"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",9);
				}
				else if(this.name=="010"){
					//记录完成情况
					PlayerPrefs.SetInt("K4g9U3v10",1);
					GameObject.Find("GrabTexture").SendMessage("Jihuo",10);
				}
				else if(this.name=="011"){
					PlayerPrefs.SetInt("K4g9U3v11",1);
					GameObject.Find("GrabTexture").SendMessage("Jihuo",11);
				}
				else if(this.name=="012"){
					PlayerPrefs.SetInt("K4g9U3v12",1);
					GameObject.Find("GrabTexture").SendMessage("Jihuo",12);
				}
				else if(this.name=="013"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",13);
				}
				else if(this.name=="014"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",14);
				}
				else if(this.name=="015"){
					GameObject.Find("GrabTexture").SendMessage("Jihuo",15);
				}
			}
			  

        }


        private void OnTrackingLost()
        {
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
         
            // Disable rendering:
            foreach (Renderer component in rendererComponents) {
               component.enabled = false;
            }
   
            // Disable colliders:
            foreach (Collider component in colliderComponents) {
               component.enabled = false;
            }


				// ARcame is moved back to came's position and rotation each time any target is
				// lost.
				ARcame.transform.position=came.transform.position;
				ARcame.transform.rotation=came.transform.rotation;
				ARcame.transform.localRotation=came.transform.localRotation;	 
			
			// A backkongzhi of 2 hides the back button and 0 or 1 show it; any other value leaves
			// it as it is.
			if(MyGlos.backkongzhi==2){
				backButton.SetActive(false);
			}else if(MyGlos.backkongzhi==1){
				 
				backButton.SetActive(true);
				 
				 }else if(MyGlos.backkongzhi==0){
				 
				backButton.SetActive(true);
				 
				 }

					// Names "001" to "018" send Xiaoshi with 1 to 18, whatever Save.Activation
					// holds.
					if (this.name == "001") {
						Debug.LogError(ARcame.transform.position);
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",1);
			
					}
					else if (this.name == "002") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",2);
					} else if (this.name == "003") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",3);
					} else if (this.name == "004") {
			
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",4);
					} else if (this.name == "005") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",5);
					} else if (this.name == "006") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",6);
					} else if (this.name == "007") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",7);
					} else if (this.name == "008") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",8);
					} else if (this.name == "009") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",9);
					} else if (this.name == "010") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",10);
					} else if (this.name == "011") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",11);
					} else if (this.name == "012") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",12);
					} else if (this.name == "013") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",13);
					} else if (this.name == "014") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",14);
					} else if (this.name == "015") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",15);
					} else if (this.name == "016") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",16);
					}else if (this.name == "017") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",17); 
					} else if (this.name == "018") {
			 
						GameObject.Find ("GrabTexture").SendMessage ("Xiaoshi",18); 
					}
				
			
        }

        #endregion // PRIVATE_METHODS



		/// <summary>
		/// Registration happens in Start, so no tracking callbacks reach this handler before then.
		/// </summary>
		void Start(){
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			if (mTrackableBehaviour) 
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}	 
		 
		
		
    }
}
