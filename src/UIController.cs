/*
 * Drives the in-level UI. The pause, complete and fail panels freeze play by setting
 * Time.timeScale to 0, and Start, Resume and Next set it back to 1. Completing a level or pressing
 * Next adds 100 to the stored Coins, and completing a level may raise LevelsUnlocked. The crouch
 * buttons set a flag that Update reapplies to the player's Animator every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class UIController : MonoBehaviour {

	public GameObject PausePanel;
	public GameObject CompletePanel;
	public GameObject FailPanel;
    public GameObject Player;
    public GameObject ObjectivePanel;
    private bool crouching;
    private bool canshow;
    public GameObject Loading;
	void Start () {
		Time.timeScale = 1;
        canshow = true;
	}
	
	// Update is called once per frame
	void Update () {

        // While the button is held, Crouch is set to true again each frame, and only CrouchUp sets
        // it back to false.
        if(crouching)
        {
            Player.GetComponent<Animator>().SetBool("Crouch", true);
        }
	}
    public void OK()
    {
        GetComponent<Timer>().allowTimer = true;
        ObjectivePanel.SetActive(false);
    }
    public void Next()
    {
       
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        Loading.SetActive(true);
        // WaitForSeconds runs on scaled time, so after the complete or fail panel has frozen play,
        // Wait would never finish without this line.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Menu", 1);
        StartCoroutine(Wait());
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3f);
        Application.LoadLevel(0);
    }
    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);

    }
    public void Menu()
    {
        Application.LoadLevel(0);
    }
    public void Paused()
    {
        ConsoliAds.Instance.ShowInterstitial(3);
        Time.timeScale = 0;
        PausePanel.SetActive(true);
    }
    public void Resume()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }
    public void LevelComplete()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        // A level unlocks only when the one just played is at or beyond the unlocked count. For
        // example, with LevelsUnlocked 2 and LevelSelect 2 it becomes 3, but replaying level 1
        // leaves it at 2.
        if(PlayerPrefs.GetInt("LevelsUnlocked")<=PlayerPrefs.GetInt("LevelSelect"))
        {
            PlayerPrefs.SetInt("LevelsUnlocked", PlayerPrefs.GetInt("LevelsUnlocked")+1);
        }
        CompletePanel.SetActive(true);
        Time.timeScale = 0;
        // canshow allows one complete or fail ad per scene load, because Start sets it back to
        // true.
        if (canshow)
        {
            ConsoliAds.Instance.ShowInterstitial(4);
            canshow = false;
        }
    }
    public void LevelFail()
    {
        FailPanel.SetActive(true);
        Time.timeScale = 0;
        if (canshow)
        {
            ConsoliAds.Instance.ShowInterstitial(5);
            canshow = false;
        }
    }
    public void CrouchDown()
    {
        crouching = true;
        
    }
    public void CrouchUp()
    {
        
        crouching = false;
        Player.GetComponent<Animator>().SetBool("Crouch", false);
    }
}
