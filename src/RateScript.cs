/*
 * Star-rating popup: tapping a star fills the stars up to that star's number. Rate closes the
 * popup, then sends a rating of two or fewer to a feedback email and three or more to the store
 * page.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {

    public Texture emptyStar;
    public Texture fullStar;


    List<GameObject> stars;

    public GameObject starsRoot;

    string rateUsURL = "market://details?id=com.zalvovo.android.pregnantprincess";

    int currentStars = 1;

	// Use this for initialization
	void Start () {
	    stars = new List<GameObject>();
	    // Stars are collected in child order under starsRoot, so each star's name must match its
	    // position counting from one.
	    foreach (Transform item in starsRoot.transform)
	    {
	        stars.Add(item.gameObject);
	    }
	    // With this default of 1, pressing Rate without choosing a star goes to the feedback
	    // email.
	    currentStars = 1;
	}

    void DisableAll()
    {
        foreach (var item in stars)
        {
            item.GetComponent<UITexture>().mainTexture = emptyStar;
        }
    }

    void Enable(int count)
    {
        DisableAll();
        for (int i = 0; i < count; i++)
        {
            stars[i].GetComponent<UITexture>().mainTexture = fullStar;
        }
    }

    public void btnStarClicked(GameObject star)
    {
        // A star named 4 fills stars[0] to stars[3]. A count above the number of children throws
        // ArgumentOutOfRangeException in Enable.
        int count = int.Parse(star.gameObject.name);
        Enable(count);
        currentStars = count;
    }

    public void btnNotNow()
    {
        GameNavigationController.Instance.PopMenu();
    }

    public void btnRate()
    {
        GameNavigationController.Instance.PopMenu();
        if (currentStars <= 2)
        {
            SendEmail();
        }
        else {
            Application.OpenURL(rateUsURL);
        }
    }

    void SendEmail()
    {
        string email = "uhuf";
        string subject = MyEscapeURL("Deficiencies in Pregnant Princess");
        string body = MyEscapeURL("Hello! Following is what you think can improve the game Pregnant Princess\n");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    string MyEscapeURL (string url)
    {
        return WWW.EscapeURL(url).Replace("+","%20");
    }


}
