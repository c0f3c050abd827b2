/*
 * Runs the salt-spoon step: dropping the dragged spoon on an object tagged "Salt" turns off
 * dragging and starts a chain of Invoke calls, each timed to the tween before it. The spoon moves
 * beside the salt, tilts, shows particles while the salt inside it scales up, tilts back and fills
 * a progress bar. When the bar is full, the spoon shows bubbles, reverses the bowl's tween, fires
 * shine particles and sends EnableNextItem upwards with "HairShampu". saltDone keeps the drag hint
 * hidden once the salt has been reached.
 */
using UnityEngine;

public class AddSalt : MonoBehaviour
{
		public GameObject gesture;
		bool pressed;
		public GameObject progressBar;
		bool isProgressBar;
		bool saltDone;
		public GameObject saltBowl;
		public GameObject progressBar1;
		public GameObject saltInSpoon;
		public GameObject particle;
		public GameObject bubbles;

		void Start ()
		{
				saltDone = false;
				isProgressBar = false;
		}

		void OnPress (bool isPressed)
		{
				// Only the gesture toggle depends on saltDone; pressed is set on every press and
				// release.
				if (isPressed) {
			if(!saltDone)
						gesture.SetActive (false);
						pressed = true;
				} else {
			if(!saltDone)
						gesture.SetActive (true);
						pressed = false;
				}
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "Salt") {
						gesture.SetActive (false);
						saltDone = true;
						// Collider, drag and tool are switched off first, so the trigger cannot
						// fire again while the timed chain runs.
						gameObject.GetComponent<BoxCollider> ().enabled = false;
						gameObject.GetComponent<UIDragObject> ().enabled = false;
						gameObject.GetComponent<ToolController> ().enabled = false;
						Vector3 vec = new Vector3 (other.transform.position.x + 0.5f, other.transform.position.y + 0.5f, 0);
						TweenPosition.Begin (gameObject, 0.7f, vec, true);
						// The 0.7 s delay matches the tween length, so tilting starts only after
						// the spoon arrives.
						Invoke ("RotateSpoon", 0.7f);
						other.gameObject.SetActive (false);
				}
		}
		void RotateSpoon ()
		{
				gameObject.GetComponent<TweenRotation> ().PlayForward ();
				Invoke ("EmitParticle", 0.7f);
		}
		void EmitParticle ()
		{
				particle.SetActive (true);
				saltInSpoon.GetComponent<TweenScale> ().PlayForward ();
				Invoke ("ResetSpoonRotation", 3f);
		}
		void ResetSpoonRotation ()
		{
				particle.SetActive (false);
				gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				Invoke ("RePosition", 0.7f);
		}
		void RePosition ()
		{
				gameObject.GetComponent<ToolController> ().enabled = true;

				// The bar is shown and reset to zero only on the first pass; any later pass would
				// keep its current value.
				if (!isProgressBar) {
						progressBar.transform.parent.gameObject.SetActive (true);
						progressBar1.SetActive (true);
						progressBar.gameObject.GetComponent<UIProgressBar> ().value = 0;
						isProgressBar = true;
				}
				// Each tick adds 0.006, so the value passes 0.999 on tick 167, about five seconds
				// at 0.03 s per tick.
				InvokeRepeating ("FillProgressBar", 0.001f, 0.03f);
		}
		void FillProgressBar ()
		{
				progressBar.gameObject.GetComponent<UIProgressBar> ().value += 0.006f;
				if (progressBar.gameObject.GetComponent<UIProgressBar> ().value > 0.999f) {
						// With no arguments this stops every pending Invoke on this component,
						// including the repeating fill.
						CancelInvoke ();
						bubbles.SetActive (true);

						saltBowl.gameObject.GetComponent<TweenPosition> ().PlayReverse ();
						EmitShineParticles.Instance.EmitTheParticles ();
						progressBar.transform.parent.gameObject.SetActive (false);
						progressBar1.SetActive (false);
						SendMessageUpwards ("EnableNextItem", "HairShampu");
						gameObject.SetActive (false);
				}
		}
}
