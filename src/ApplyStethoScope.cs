/*
 * Runs the stethoscope step from a child collider whose parent is dragged, with press and release
 * arriving through OnParentPressed and OnParentRelease. Pressing before completion shows the heart
 * display. Entering a trigger tagged "StethoScope" locks the tool and glides it to the target.
 * Half a second later, StartMeter turns on the green circle, the rotating background and the
 * heart's scale tween, and begins a repeating fill of redCircle's UIProgressBar. When the bar
 * passes 0.999, all of that stops, the tool image returns to the table and dragging is re-enabled;
 * 0.7 s later the display hides and "UltraSound" is enabled.
 */
using UnityEngine;

public class ApplyStethoScope : MonoBehaviour
{
	private void Start()
	{
		this.stethoscopeDone = false;
		this.isProgressBar = false;
	}

	public void OnParentPressed()
	{
		// The heart display is shown only while the step is unfinished; it is hidden again by
		// DeActiveProgressBar.
		if (!this.stethoscopeDone)
		{
			this.gesture.SetActive(false);
			this.heart.transform.parent.gameObject.SetActive(true);
			this.heartbg.SetActive(true);
		}
		this.stethoscopeOnTable.SetActive(false);
		this.stethoscopeOnScreen.SetActive(true);
		base.transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		this.gesture.SetActive(false);
		this.pressed = true;
	}

	public void OnParentRelease()
	{
		if (!this.stethoscopeDone)
		{
			this.gesture.SetActive(true);
			this.stethoscopeOnTable.SetActive(true);
			this.stethoscopeOnScreen.SetActive(false);
		}
		this.pressed = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "StethoScope")
		{
			this.stethoscopeDone = true;
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			base.transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			// The destination is 0.05 left of and 0.3 below the trigger, with z forced to 0.
			Vector3 vector = new Vector3(other.transform.position.x - 0.05f, other.transform.position.y - 0.3f, 0f);
			TweenPosition.Begin(base.transform.parent.gameObject, 0.7f, vector, true);
			// StartMeter fires at 0.5 s, before the 0.7 s glide ends, so the meter starts while
			// the tool is still moving.
			base.Invoke("StartMeter", 0.5f);
		}
	}

	private void StartMeter()
	{
		this.greenCircle.SetActive(true);
		this.heartbg.GetComponent<CircleRotation>().enabled = true;
		this.heart.gameObject.GetComponent<TweenScale>().enabled = true;
		if (!this.isProgressBar)
		{
			this.redCircle.transform.parent.gameObject.SetActive(true);
			this.redCircle.gameObject.GetComponent<UIProgressBar>().value = 0f;
			this.isProgressBar = true;
		}
		SoundManager.Instance.PlayStethoScopeSound();
		// At 0.005 every 0.02 s, an empty bar passes 0.999 after 200 calls, roughly 4 s.
		base.InvokeRepeating("FillProgressBar", 0.001f, 0.02f);
	}

	private void FillProgressBar()
	{
		this.redCircle.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
		if (this.redCircle.gameObject.GetComponent<UIProgressBar>().value > 0.999f)
		{
			SoundManager.Instance.StopInGameLoop();
			// Cancels every pending Invoke on this behaviour, including the repeating fill.
			base.CancelInvoke();
			this.greenCircle.SetActive(false);
			this.heartbg.GetComponent<CircleRotation>().enabled = false;
			this.heart.gameObject.GetComponent<TweenScale>().enabled = false;
			this.stethoscopeOnTable.SetActive(true);
			this.stethoscopeOnScreen.SetActive(false);
			base.transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
			base.Invoke("DeActiveProgressBar", 0.7f);
		}
	}

	private void DeActiveProgressBar()
	{
		this.heart.transform.parent.gameObject.SetActive(false);
		this.heartbg.SetActive(false);
		base.SendMessageUpwards("EnableNextItem", "UltraSound");
		EmitShineParticles.Instance.EmitTheParticles();
	}

	public GameObject gesture;

	private bool pressed;

	public GameObject heart;

	public GameObject heartbg;

	private bool stethoscopeDone;

	public GameObject stethoscopeOnTable;

	public GameObject stethoscopeOnScreen;

	public GameObject greenCircle;

	public UITexture redCircle;

	private bool isProgressBar;
}
