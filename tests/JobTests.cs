using UnityEngine;
using Xunit;

// PlayerPrefs and Time.timeScale outlive a test, so the tests stay in one class and run one after another.
public class JobTests
{
    [Fact]
    public void RewardedAdAdds150Coins()
    {
        PlayerPrefs.SetInt("Coins", 10);
        new GameObject("Reward").AddComponent<RewardScript>().OnRewardedComplete();
        Assert.Equal(160, PlayerPrefs.GetInt("Coins"));
    }
}
