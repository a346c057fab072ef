/*
 * Activates one of three Player objects chosen by the stored "WeaponSelect" preference, moves Rain
 * under that player's second child at zero offset, disables cam and sets the Bow weapon state on
 * loaded levels 11 and 13. Start hides the banner and resets "TargetReached" to 0.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public GameObject[] Player;
    public int Temp_player_no;
    public GameObject cam;
    public GameObject Rain;

    void Awake () {
        Temp_player_no = PlayerPrefs.GetInt ("WeaponSelect");

        // Stored values 1 to 3 pick Player indices 0 to 2. A value of 0, which is also the default
        // when the key is unset, only activates Player[0].
        if(Temp_player_no!=0){
            for (int i=0; i<3;i++){
                Player[i].SetActive(false);
            }
            Player[Temp_player_no-1].SetActive(true);
            Rain.transform.parent=Player[Temp_player_no-1].transform.GetChild(1);
            Rain.transform.localPosition=Vector3.zero;
        }else{
            Player[0].SetActive(true);
            Rain.transform.parent=Player[0].transform.GetChild(1);
            Rain.transform.localPosition=Vector3.zero;    
        }


        cam.SetActive(false);
        print("Level No " +Application.loadedLevel);
        if (Application.loadedLevel == 11 )
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<HeroCtrl>().weaponState=HeroCtrl.WeaponState.Bow;
        }

        if (Application.loadedLevel == 13)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<HeroCtrl>().weaponState=HeroCtrl.WeaponState.Bow;
        }
    }
    void Start () {
        ConsoliAds.Instance.HideBanner ();
        PlayerPrefs.SetInt ("TargetReached", 0);
    }
    void Update () {
    
    }
}
