/*
 * While this object is pressed and overlapping a trigger tagged "BodyShampu", each physics step
 * raises both the progress bar and that trigger's UITexture alpha by 0.005, and the cream sound
 * plays from press until release. The first press shows the bars and sets them to zero. When the
 * alpha passes 1, the sound stops and the bars hide. ShampuBottle's second TweenPosition then
 * plays in reverse and shine particles play. The object deactivates itself after scheduling
 * "ShowerContainer" as the next item for 1 s later.
 */
using UnityEngine;

public class ApplyBodyShampuSpongue : MonoBehaviour
{
	private void Start()
	{
		this.isProgressBar = false;
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			// The bars are zeroed only on the first press, so later presses keep the progress made
			// so far.
			if (!this.isProgressBar)
			{
				this.progressBar.transform.parent.gameObject.SetActive(true);
				this.progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
				this.progressBar2.SetActive(true);
				this.isProgressBar = true;
			}
			SoundManager.Instance.PlayCreamApplySound();
			this.guesture.SetActive(false);
			this.pressed = true;
		}
		else
		{
			SoundManager.Instance.StopInGameLoop();
			this.pressed = false;
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "BodyShampu" && this.pressed)
		{
			this.progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha += 0.005f;
			if (other.gameObject.GetComponent<UITexture>().alpha > 1f)
			{
				SoundManager.Instance.StopInGameLoop();
				this.progressBar.transform.parent.gameObject.SetActive(false);
				this.progressBar2.SetActive(false);
				this.ShampuBottle.gameObject.GetComponents<TweenPosition>()[1].PlayReverse();
				EmitShineParticles.Instance.EmitTheParticles();
				base.Invoke("SetNext", 1f);
				base.gameObject.SetActive(false);
			}
		}
	}

	private void SetNext()
	{
		base.SendMessageUpwards("EnableNextItem", "ShowerContainer");
	}

	public GameObject progressBar;

	private bool isProgressBar;

	private bool pressed;

	public GameObject guesture;

	public GameObject ShampuBottle;

	public GameObject progressBar2;
}
