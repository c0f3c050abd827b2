/*
 * Runs the body-shampoo step: pressing the bottle shows its cap and swaps in the on-screen
 * texture. Dropping it on an object tagged "BodyShampu" turns off dragging and starts a chain of
 * Invoke calls. The bottle moves above the target, tilts with its cap and pours particles for 3 s.
 * It then tilts back, reveals the sponge and re-enables ToolController, and 0.9 s later hides the
 * cap and restores the table texture. ActiveToolController enables the tool controller only once,
 * guarded by NotePosition.
 */
using UnityEngine;

public class ApplyBodyShampu : MonoBehaviour
{
		public GameObject gesture;
		bool pressed;
		bool ShampuDone;
		bool NotePosition;
		public Texture ShampuOnScreen;
		public Texture ShampuOnTable;
		public GameObject shampuSpongue;
		public GameObject bottleCap;
		public ParticleEmitter shampuParticle;

		void Start ()
		{
				ShampuDone = false;
				NotePosition = false;
				// The emitter starts off, so nothing pours until EmitParticle sets emit.
				shampuParticle.emit = false;
				
		}

		void OnPress (bool isPressed)
		{
				if (isPressed) {
						bottleCap.SetActive (true);
						GetComponent<UITexture> ().mainTexture = ShampuOnScreen;
						GetComponent<UITexture> ().MakePixelPerfect ();
				// The cap and texture swap happen on every press; only the gesture hint depends on
				// ShampuDone.
				if(!ShampuDone)			
						gesture.SetActive (false);
						pressed = true;
				} else {
				if(!ShampuDone)
						gesture.SetActive (true);
						pressed = false;
				}
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "BodyShampu") {
						gesture.SetActive (false);
						ShampuDone = true;
						gameObject.GetComponent<ToolController> ().enabled = false;
						gameObject.GetComponent<BoxCollider> ().enabled = false;
						gameObject.GetComponent<UIDragObject> ().enabled = false;
						// Target sits 0.008 right and 0.3 above the trigger object, with z fixed
						// at 0.
						Vector3 vec = new Vector3 (other.transform.position.x + 0.008f, other.transform.position.y + 0.3f, 0);
						TweenPosition.Begin (gameObject, 0.7f, vec, true);
						Invoke ("RotateBottle", 0.7f);
				}
		}
		void RotateBottle ()
		{
				bottleCap.GetComponent<TweenRotation> ().PlayForward ();
				gameObject.GetComponent<TweenRotation> ().PlayForward ();
				Invoke ("EmitParticle", 0.7f);
		}
		void EmitParticle ()
		{
				shampuParticle.emit = true;
				Invoke ("ResetBottleRotation", 3f);
		}
		void ResetBottleRotation ()
		{
				shampuParticle.emit = false;
				bottleCap.GetComponent<TweenRotation> ().PlayReverse ();
				// The sponge appears as the bottle tilts back.
				shampuSpongue.SetActive (true);
				gameObject.GetComponent<TweenRotation> ().PlayReverse ();
				Invoke ("RePosition", 0.8f);
		}
		void RePosition ()
		{
				gameObject.GetComponent<ToolController> ().enabled = true;
		Invoke("SendBottleBack", 0.9f);
		}
		void SendBottleBack()
		{
		bottleCap.SetActive(false);
		GetComponent<UITexture> ().mainTexture = ShampuOnTable;
				GetComponent<UITexture> ().MakePixelPerfect ();
				}
		public void ActiveToolController ()
		{
				// NotePosition makes only the first call take effect; later calls do nothing.
				if (!NotePosition) {
						gameObject.GetComponent<ToolController> ().enabled = true;
						NotePosition = true;

				}
		}
}
