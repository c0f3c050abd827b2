/*
 * Runs the thermometer step from a child collider of a dragged parent, with press and release
 * arriving through OnParentPressed and OnParentRelease. Entering a trigger tagged "Thermometer"
 * locks the tool, glides it beside the target and deactivates the target. Half a second later, the
 * third-state texture is shown and a repeating call fills the progress bar by 0.005 every 0.02 s.
 * Past 0.999, the fill and sound stop, the first-state texture returns and dragging is re-enabled;
 * 0.7 s later the bar hides and "Stethoscope" is enabled.
 */
using UnityEngine;

public class ApplyThermometer : MonoBehaviour
{
	private void Start()
	{
		this.thermometerDone = false;
		this.isProgressBar = false;
	}

	public void OnParentPressed()
	{
		if (!this.thermometerDone)
		{
			this.gesture.SetActive(false);
		}
		base.transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		this.gesture.SetActive(false);
		this.pressed = true;
	}

	public void OnParentRelease()
	{
		if (!this.thermometerDone)
		{
			this.gesture.SetActive(true);
		}
		this.pressed = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Thermometer")
		{
			this.thermometerDone = true;
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			base.transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			// The destination is 0.08 right of and 0.06 below the trigger, with z forced to 0.
			Vector3 vector = new Vector3(other.transform.position.x + 0.08f, other.transform.position.y - 0.06f, 0f);
			TweenPosition.Begin(base.transform.parent.gameObject, 0.7f, vector, true);
			base.Invoke("StartMeter", 0.5f);
			// The scheduled Invoke belongs to this behaviour, so deactivating the target does not
			// cancel it.
			other.gameObject.SetActive(false);
		}
	}

	private void StartMeter()
	{
		base.gameObject.GetComponent<UITexture>().mainTexture = this.therrmometerThirdState;
		base.gameObject.GetComponent<UITexture>().MakePixelPerfect();
		// The bar is reset to zero only on the first run, tracked by isProgressBar.
		if (!this.isProgressBar)
		{
			this.progressBar.transform.parent.gameObject.SetActive(true);
			this.progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
			this.isProgressBar = true;
		}
		SoundManager.Instance.PlayThermometerSound();
		base.InvokeRepeating("FillProgressBar", 0.001f, 0.02f);
	}

	private void FillProgressBar()
	{
		this.progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
		if (this.progressBar.gameObject.GetComponent<UIProgressBar>().value > 0.999f)
		{
			SoundManager.Instance.StopInGameLoop();
			// CancelInvoke with no argument stops the repeating FillProgressBar along with
			// anything else pending.
			base.CancelInvoke();
			base.transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
			base.gameObject.GetComponent<UITexture>().mainTexture = this.therrmometerFirstState;
			base.gameObject.GetComponent<UITexture>().MakePixelPerfect();
			base.Invoke("DeActiveProgressBar", 0.7f);
		}
	}

	private void DeActiveProgressBar()
	{
		this.progressBar.transform.parent.gameObject.SetActive(false);
		base.SendMessageUpwards("EnableNextItem", "Stethoscope");
		EmitShineParticles.Instance.EmitTheParticles();
	}

	public GameObject gesture;

	private bool pressed;

	public GameObject progressBar;

	private bool isProgressBar;

	private bool thermometerDone;

	public Texture therrmometerFirstState;

	public Texture therrmometerSecondState;

	public Texture therrmometerThirdState;
}
