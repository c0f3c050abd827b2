/*
 * Runs the shower step from a child collider under the dragged shower, with press and release
 * coming through OnParentPressed and OnParentRelease. Pressing starts the sound and the water
 * particles, and a flag kept on GameManager lets only the first press show and zero the progress
 * bars. While the shower is held over a trigger tagged "BodyShampu", each physics step takes 0.003
 * from that trigger's alpha and from hairsShampu's alpha, and adds it to waterDrops and the bar.
 * Once the trigger is nearly transparent, the shower locks, returns to the position stored by
 * NoteTheStartingPosition, slides off and enables "Towel".
 */
using UnityEngine;

public class ApplyShower : MonoBehaviour
{
	private void Start()
	{
		this.showerDone = false;
		this.isProgressBar = false;
		this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = false;
	}

	public void OnParentPressed()
	{
		SoundManager.Instance.PlayShowerSound();
		this.particle.emit = true;
		if (!this.showerDone)
		{
			this.gesture.SetActive(false);
		}
		if (!GameManager.Instance.showerProgressBar)
		{
			this.progressBar.transform.parent.gameObject.SetActive(true);
			this.progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
			this.progressBar2.SetActive(true);
			GameManager.Instance.showerProgressBar = true;
		}
		this.showerOnTable.SetActive(false);
		this.showerOnScreen.SetActive(true);
		this.gesture.SetActive(false);
		this.pressed = true;
	}

	public void OnParentRelease()
	{
		SoundManager.Instance.StopInGameLoop();
		this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = false;
		this.particle.emit = false;
		// Once the shower is done, release leaves the on-screen image in place instead of swapping
		// back.
		if (!this.showerDone)
		{
			this.gesture.SetActive(true);
			this.showerOnTable.SetActive(true);
			this.showerOnScreen.SetActive(false);
		}
		this.pressed = false;
	}

	private void OnTriggerStay(Collider other)
	{
		// Faces the spray toward the middle: left of the parent's origin, the shower is mirrored
		// and sprays right; otherwise it sprays left. This runs for every collider in contact,
		// whatever its tag.
		if (base.transform.parent.localPosition.x < 0f)
		{
			this.particle.worldVelocity = new Vector3(0.5f, 0f, 0f);
			base.transform.parent.localScale = new Vector3(-1f, 1f, 1f);
		}
		else
		{
			base.transform.parent.localScale = new Vector3(1f, 1f, 1f);
			this.particle.worldVelocity = new Vector3(-0.5f, 0f, 0f);
		}
		if (other.gameObject.tag == "BodyShampu" && this.pressed && !this.showerDone)
		{
			this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = true;
			this.progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.003f;
			other.gameObject.GetComponent<UITexture>().alpha -= 0.003f;
			this.hairsShampu.gameObject.GetComponent<UITexture>().alpha -= 0.003f;
			this.waterDrops.alpha += 0.003f;
			// At 0.003 per step, a fully opaque layer needs about 334 steps to fall below 0.0001.
			if (other.gameObject.GetComponent<UITexture>().alpha < 0.0001f)
			{
				this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = false;
				this.particle.emit = false;
				base.transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				base.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				base.transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				this.showerDone = true;
				SoundManager.Instance.StopInGameLoop();
				this.progressBar.transform.parent.gameObject.SetActive(false);
				this.progressBar2.SetActive(false);
				EmitShineParticles.Instance.EmitTheParticles();
				// The return target takes startingPosition's world x and y with z forced to 0, and
				// the tween is told it is a world position.
				Vector3 vector = new Vector3(this.startingPosition.transform.position.x, this.startingPosition.transform.position.y, 0f);
				TweenPosition.Begin(base.transform.parent.gameObject, 0.7f, vector, true);
				base.Invoke("SendShowerBack", 1f);
			}
		}
	}

	private void SendShowerBack()
	{
		// GetComponents returns the parent's tweens in component order, so index 1 needs a second
		// TweenPosition on the parent.
		base.transform.parent.gameObject.GetComponents<TweenPosition>()[1].PlayReverse();
		base.Invoke("ActiveNextTool", 1f);
	}

	private void ActiveNextTool()
	{
		base.SendMessageUpwards("EnableNextItem", "Towel");
	}

	/// <summary>
	/// Only the first call, guarded by a GameManager flag, copies the parent's local position into
	/// startingPosition and enables dragging.
	/// </summary>
	public void NoteTheStartingPosition()
	{
		if (!GameManager.Instance.showerStartingposition)
		{
			Debug.Log("2 times");
			this.startingPosition.transform.localPosition = base.transform.parent.localPosition;
			base.transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
			GameManager.Instance.showerStartingposition = true;
		}
	}

	public GameObject gesture;

	private bool pressed;

	private bool showerDone;

	public GameObject showerOnTable;

	public GameObject showerOnScreen;

	public GameObject progressBar;

	private bool isProgressBar;

	public GameObject progressBar2;

	public GameObject startingPosition;

	private bool NotePosition;

	public UITexture hairsShampu;

	public UITexture waterDrops;

	public ParticleEmitter particle;
}
