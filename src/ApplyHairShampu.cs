/*
 * Handles the bottle that pours onto a trigger tagged "HairShampu". Pressing shows bottleCap and
 * the on-screen texture. Touching the trigger turns off dragging and collision and starts a timed
 * chain of Invoke calls. The chain glides the bottle beside the target, plays the rotation tweens
 * on bottle and cap, and emits shampuParticle for 3 s. It then activates shampuSpongue, rotates
 * both back, re-enables ToolController after 0.8 s and restores the table texture 0.9 s after
 * that.
 */
using UnityEngine;

public class ApplyHairShampu : MonoBehaviour
{
	private void Start()
	{
		this.hairShampuDone = false;
		this.NotePosition = false;
		this.shampuParticle.emit = false;
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			this.bottleCap.SetActive(true);
			base.GetComponent<UITexture>().mainTexture = this.hairShampuOnScreen;
			base.GetComponent<UITexture>().MakePixelPerfect();
			if (!this.hairShampuDone)
			{
				this.gesture.SetActive(false);
			}
			this.gesture.SetActive(false);
			this.pressed = true;
		}
		else
		{
			// On release, the hint gesture comes back only until the trigger has been reached.
			if (!this.hairShampuDone)
			{
				this.gesture.SetActive(true);
			}
			this.pressed = false;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "HairShampu")
		{
			this.gesture.SetActive(false);
			this.hairShampuDone = true;
			base.gameObject.GetComponent<ToolController>().enabled = false;
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.gameObject.GetComponent<UIDragObject>().enabled = false;
			// The destination sits 0.3 right of and 0.1 above the trigger's position, with z
			// forced to 0, and the tween's last argument treats it as a world position.
			Vector3 vector = new Vector3(other.transform.position.x + 0.3f, other.transform.position.y + 0.1f, 0f);
			TweenPosition.Begin(base.gameObject, 0.7f, vector, true);
			// The 0.7 s delay matches the glide's duration, so the rotation starts once the bottle
			// has arrived.
			base.Invoke("RotateBottle", 0.7f);
		}
	}

	private void RotateBottle()
	{
		this.bottleCap.GetComponent<TweenRotation>().PlayForward();
		base.gameObject.GetComponent<TweenRotation>().PlayForward();
		base.Invoke("EmitParticle", 0.7f);
	}

	private void EmitParticle()
	{
		this.shampuParticle.emit = true;
		base.Invoke("ResetBottleRotation", 3f);
	}

	private void ResetBottleRotation()
	{
		this.shampuParticle.emit = false;
		this.shampuSpongue.SetActive(true);
		this.bottleCap.GetComponent<TweenRotation>().PlayReverse();
		base.gameObject.GetComponent<TweenRotation>().PlayReverse();
		base.Invoke("RePosition", 0.8f);
	}

	private void RePosition()
	{
		base.gameObject.GetComponent<ToolController>().enabled = true;
		base.Invoke("SendBottleBack", 0.9f);
	}

	private void SendBottleBack()
	{
		this.bottleCap.SetActive(false);
		base.GetComponent<UITexture>().mainTexture = this.hairShampuOnTable;
		base.GetComponent<UITexture>().MakePixelPerfect();
	}

	/// <summary>
	/// Only the first call enables the tool controller; NotePosition makes every later call do
	/// nothing.
	/// </summary>
	public void ActiveToolController()
	{
		if (!this.NotePosition)
		{
			base.gameObject.GetComponent<ToolController>().enabled = true;
			this.NotePosition = true;
		}
	}

	public GameObject gesture;

	private bool pressed;

	private bool hairShampuDone;

	private bool NotePosition;

	public Texture hairShampuOnScreen;

	public Texture hairShampuOnTable;

	public GameObject shampuSpongue;

	public GameObject bottleCap;

	public ParticleEmitter shampuParticle;
}
