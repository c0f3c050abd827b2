/*
 * While this object is pressed and overlapping a trigger tagged "HairShampu", each physics step
 * adds 0.005 to the progress bar and to that trigger's UITexture alpha. Once the alpha passes 1,
 * the sound stops, the bars hide, hairShampuBottle's second TweenPosition plays in reverse and
 * shine particles play. The object then deactivates after scheduling "BodyShampu" as the next
 * item.
 */
using UnityEngine;

public class ApplyHairShampuSpongue : MonoBehaviour
{
	private void Start()
	{
		this.isProgressBar = false;
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			// The bars are reset to zero only on the first press, tracked by isProgressBar.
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
		if (other.gameObject.tag == "HairShampu" && this.pressed)
		{
			this.progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha += 0.005f;
			if (other.gameObject.GetComponent<UITexture>().alpha > 1f)
			{
				SoundManager.Instance.StopInGameLoop();
				this.progressBar.transform.parent.gameObject.SetActive(false);
				this.progressBar2.SetActive(false);
				// GetComponents returns the bottle's tweens in component order, so index 1 needs
				// at least two TweenPosition components on it.
				this.hairShampuBottle.gameObject.GetComponents<TweenPosition>()[1].PlayReverse();
				EmitShineParticles.Instance.EmitTheParticles();
				base.Invoke("SetNext", 1f);
				base.gameObject.SetActive(false);
			}
		}
	}

	private void SetNext()
	{
		base.SendMessageUpwards("EnableNextItem", "BodyShampu");
	}

	public GameObject progressBar;

	private bool isProgressBar;

	private bool pressed;

	public GameObject guesture;

	public GameObject hairShampuBottle;

	public GameObject progressBar2;
}
