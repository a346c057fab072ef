/*
 * Handles the menu buttons. GameStart swaps the main panel for level selection. LevelSelected
 * stores the chosen index under LevelSelect, which the level completion check reads, then loads
 * that build index.
 */
using UnityEngine;

public class UIController_Menu : MonoBehaviour
{

    public GameObject MenuPanel;
    public GameObject LoadingPanel;
    public GameObject LevelSelectPanel;
    
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GameStart()
    {
        MenuPanel.SetActive(false);
        LevelSelectPanel.SetActive(true);
    }
    public void More()
    {
    }
    public void Rate()
    {

    }
    public void LevelSelected(int level)
    {
        LoadingPanel.SetActive(true);
        PlayerPrefs.SetInt("LevelSelect", level);
        Application.LoadLevel(level);
    }
}
