using UnityEngine;

public class UltrasoundPanel : BasePanel {

	// Use this for initialization
	void Start () {
        AdManager.bannerViewtop.Hide();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnUltrasoundFinish()
    {

    }

    /// <summary>
    /// Plays the shine particles, then pops back to the panel beneath.
    /// </summary>
    public void OnNextButtonClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        EmitShineParticles.Instance.EmitTheParticles();
        GameNavigationController.Instance.PopMenu();
    }
}
