/*
 * Drives a draggable cream tube. Pressing swaps in the tube texture and shows a background marker.
 * Releasing early tweens the tube back and restores the table texture. Holding it over a collider
 * tagged Cream1 locks the tube beside the target and starts the drop animation 1.2 s later. The
 * pressed flag from OnPress gates OnTriggerStay, and cream1Done keeps the return and hint from
 * coming back after success.
 */
using UnityEngine;

public class ApplyCream1Tube : MonoBehaviour
{
		public GameObject gesture;
		/// <summary>
		/// True only between press and release; OnTriggerStay ignores contact while it is false.
		/// </summary>
		private bool pressed;
		private bool isImageChanged;
		/// <summary>
		/// Set when the held tube first touches the Cream1 target; after that, a release no longer
		/// shows the hint or sends the tube back.
		/// </summary>
		private bool cream1Done;
		public GameObject buttonbg;
		public Texture creamtube;
		public Texture TableItem;
		public GameObject creamDrop;
		public GameObject cream1Gesture2;

		// Use this for initialization
		void Start ()
		{
				cream1Done = false;
				isImageChanged = false;
		}

		void OnPress (bool press)
		{
				if (press == true) {
						// A release schedules ResetImage 0.6 s later, and cancelling it here stops
						// a quick re-grab from reverting the texture while the tube is held.
						CancelInvoke ("ResetImage");
						this.gameObject.GetComponent<UITexture> ().mainTexture = creamtube;
						this.gameObject.GetComponent<UITexture> ().MakePixelPerfect ();
						transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
						buttonbg.gameObject.SetActive (true);
						if (cream1Done == false)
								gesture.SetActive (false);

						if (isImageChanged == false) {
								// Done only on the first press; with its TweenScale off, the
								// object's scale is no longer changed by that tween, so the 1.2
								// scale set above stays.
								this.gameObject.GetComponent<TweenScale> ().enabled = false;
								isImageChanged = true;
						}


						gesture.SetActive (false);

						pressed = true;


				} else {
						if (cream1Done == false) {
								gesture.SetActive (true);
								// The return point is the marker's world x and y with z forced to
								// 0, and the final true makes the tween use world space.
								Vector3 posi = new Vector3 (buttonbg.transform.position.x, buttonbg.transform.position.y, 0f);
								TweenPosition.Begin (this.gameObject, 0.4f, posi, true);
								// The 0.6 s delay lets the 0.4 s return tween finish before the
								// texture is swapped back.
								Invoke ("ResetImage", 0.6f);

						}
						Singleton<SoundManager>.Instance.StopInGameLoop ();
			

						pressed = false;
				}

		

		}

		void OnTriggerStay (Collider other)
		{


				// Runs each physics step while overlapping, so only contact with the tag while
				// held counts.
				if (other.gameObject.tag == "Cream1" && pressed == true) {
						cream1Done = true;
						// Turning off the collider, dragging and tool control locks the tube so it
						// cannot be moved again.
						transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
						transform.gameObject.GetComponent<UIDragObject> ().enabled = false;
						transform.gameObject.GetComponent<ToolController> ().enabled = false;

						if (Singleton<GameManager>.Instance.selectedCharacterIndex == 0 && Singleton<GameManager>.Instance.posNumber == 0) {

                
                          
								// Character 0 at posNumber 0 rests 0.15 left and 0.1 above the
								// target; the other combinations use 0.05 or 0.1 left and 0.17
								// above, and values outside them leave the tube in place.
								Vector3 position = new Vector3 (other.transform.position.x - 0.15f, other.transform.position.y + 0.1f, 0f);
								TweenPosition.Begin (this.gameObject, 0.7f, position, true);
						} else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 0 && Singleton<GameManager>.Instance.posNumber >0) {
				              
								Vector3 position = new Vector3 (other.transform.position.x - 0.05f, other.transform.position.y + 0.17f, 0f);
								TweenPosition.Begin (this.gameObject, 0.7f, position, true);
						}
                
						else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 1 && Singleton<GameManager>.Instance.posNumber == 0) {
							
                
								Vector3 position = new Vector3 (other.transform.position.x - 0.05f, other.transform.position.y + 0.17f, 0f);
								TweenPosition.Begin (this.gameObject, 0.7f, position, true);
						} else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 1 && Singleton<GameManager>.Instance.posNumber > 0) {
				             
								Vector3 position = new Vector3 (other.transform.position.x - 0.05f, other.transform.position.y + 0.17f, 0f);
								TweenPosition.Begin (this.gameObject, 0.7f, position, true);
						}
              
						else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 2 && Singleton<GameManager>.Instance.posNumber == 0) {
							
             
								Vector3 position = new Vector3 (other.transform.position.x - 0.1f, other.transform.position.y + 0.17f, 0f);
								TweenPosition.Begin (this.gameObject, 0.7f, position, true);
						} else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 2 && Singleton<GameManager>.Instance.posNumber > 0) {
							
               
								Vector3 position = new Vector3 (other.transform.position.x - 0.1f, other.transform.position.y + 0.17f, 0f);
								TweenPosition.Begin (this.gameObject, 0.7f, position, true);
						}



						// The 1.2 s delay covers the 0.7 s move to the target.
						Invoke ("OnTubePressed", 1.2f);


				}

		}

		

		void OnTubePressed ()
		{
				creamDrop.SetActive (true);
				creamDrop.gameObject.GetComponent<TweenScale> ().PlayForward ();
                 
                
				if (Singleton<GameManager>.Instance.selectedCharacterIndex == 0 && Singleton<GameManager>.Instance.posNumber == 0) {
                    
						// The TweenPosition index is character times two, plus one when posNumber
						// is above 0; character 1 at posNumber 3 plays index 3, so the drop needs
						// six of these components in this order.
						creamDrop.GetComponents<TweenPosition> () [0].PlayForward ();
				} else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 0 && Singleton<GameManager>.Instance.posNumber > 0) {
                    
						creamDrop.GetComponents<TweenPosition> () [1].PlayForward ();
				}
                
				else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 1 && Singleton<GameManager>.Instance.posNumber == 0) 
				{
					
						creamDrop.GetComponents<TweenPosition> () [2].PlayForward ();
                    
				} else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 1 && Singleton<GameManager>.Instance.posNumber > 0) {
				   
						creamDrop.GetComponents<TweenPosition> () [3].PlayForward ();
				}
             
				else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 2 && Singleton<GameManager>.Instance.posNumber == 0)
				{
				
						creamDrop.GetComponents<TweenPosition> () [4].PlayForward ();
				} else if (Singleton<GameManager>.Instance.selectedCharacterIndex == 2 && Singleton<GameManager>.Instance.posNumber > 0) {
				   
						creamDrop.GetComponents<TweenPosition> () [5].PlayForward ();
				}




		}

		/// <summary>
		/// Public return path with a slower 0.7 s tween and a 0.9 s reset.
		/// </summary>
		public void RepositionTube ()
		{
				Vector3 posi = new Vector3 (buttonbg.transform.position.x, buttonbg.transform.position.y, 0f);
				TweenPosition.Begin (this.gameObject, 0.7f, posi, true);
				Invoke ("ResetImage", 0.9f);

		}

		void ResetImage ()
		{
				// Restores the table texture and the 1.2 scale, and hides the marker shown on
				// press.
				this.gameObject.GetComponent<UITexture> ().mainTexture = TableItem;
				this.gameObject.GetComponent<UITexture> ().MakePixelPerfect ();
				transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				buttonbg.gameObject.SetActive (false);
		}



}
