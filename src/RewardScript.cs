/*
 * Adds 150 to the PlayerPrefs Coins count, starting from 0 when unset.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class RewardScript : MonoBehaviour {

    public void OnRewardedComplete()
    {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 150);
    }
}
