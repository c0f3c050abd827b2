/*
 * Lets the player wipe away a trigger tagged "WaterDrops" with the towel. Pressing starts the
 * towel sound and swaps in the held texture; the first press also resets and shows the progress
 * bars. While pressed over the trigger, each physics step spins the needle, adds 0.005 to the bar
 * and takes 0.005 from the trigger's alpha. When that alpha drops below 0.0001, the towel is
 * marked done, the bars hide and shine particles play; "Next" is scheduled for 1 s later and the
 * towel deactivates itself.
 */
using UnityEngine;

public class ApplyTowel : MonoBehaviour
{
	private void Start()
	{
		this.isProgressBar = false;
		this.towelDone = false;
		// The needle stays still until the towel is pressed over the drops.
		this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = false;
		this.towelposition = false;
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			SoundManager.Instance.PlayTowelSound();
			if (!this.towelDone)
			{
				this.guesture.SetActive(false);
			}
			if (!this.isProgressBar)
			{
				this.progressBar.transform.parent.gameObject.SetActive(true);
				this.progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
				this.progressBar2.SetActive(true);
				this.isProgressBar = true;
			}
			base.GetComponent<UITexture>().mainTexture = this.towelOnScreen;
			base.GetComponent<UITexture>().MakePixelPerfect();
			this.pressed = true;
		}
		else
		{
			SoundManager.Instance.StopInGameLoop();
			// Release stops the needle, so it spins only while the towel is held and wiping.
			this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = false;
			if (!this.towelDone)
			{
				this.guesture.SetActive(true);
			}
			base.GetComponent<UITexture>().mainTexture = this.towelOnTable;
			base.GetComponent<UITexture>().MakePixelPerfect();
			this.pressed = false;
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "WaterDrops" && this.pressed)
		{
			this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = true;
			this.progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha -= 0.005f;
			// From an alpha of 1, about 200 steps bring it below 0.0001.
			if (other.gameObject.GetComponent<UITexture>().alpha < 0.0001f)
			{
				SoundManager.Instance.StopInGameLoop();
				this.progressBar2.transform.GetChild(0).gameObject.GetComponent<NeddleRotation>().enabled = false;
				this.towelDone = true;
				this.guesture.SetActive(false);
				this.progressBar.transform.parent.gameObject.SetActive(false);
				this.progressBar2.SetActive(false);
				EmitShineParticles.Instance.EmitTheParticles();
				base.Invoke("SetNext", 1f);
				base.gameObject.SetActive(false);
			}
		}
	}

	private void SetNext()
	{
		base.SendMessageUpwards("EnableNextItem", "Next");
	}

	/// <summary>
	/// Only the first call enables dragging; towelposition makes every later call do nothing.
	/// </summary>
	public void NoteTheStartingPosition()
	{
		if (!this.towelposition)
		{
			Debug.Log("2 times");
			base.gameObject.GetComponent<ToolController>().enabled = true;
			this.towelposition = true;
		}
	}

	public GameObject progressBar;

	private bool isProgressBar;

	private bool pressed;

	public GameObject guesture;

	public GameObject progressBar2;

	public Texture towelOnTable;

	public Texture towelOnScreen;

	private bool towelDone;

	private bool towelposition;
}
