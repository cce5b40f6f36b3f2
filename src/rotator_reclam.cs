/*
 * Shows ads on request: other scripts raise one of three static flags, and the next Update clears
 * each raised flag and shows its placement, so several raised flags all show on the same frame.
 * Only the money flag's ad passes a callback, and that callback, reward_money, adds the crystal.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class rotator_reclam : MonoBehaviour
{
    public static bool reclam_on_easy = false;
    public static bool reclam_on_hard = false;
    public static bool reclam_money_on = false;

    void Update()
    {
        // Each raised flag shows its ad once.
        if (reclam_on_easy)
        {
            reclam_on_easy = false;
            Advertisement.Show("video");
        }

        if (reclam_on_hard)
        {
            reclam_on_hard = false;
            Advertisement.Show("rewardedVideo");
        }

        if (reclam_money_on)
        {
            reclam_money_on = false;
            ShowOptions options = new ShowOptions();
            options.resultCallback = reward_money;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    // A video watched to the end gives 1 crystal, saved as menugarage saves it.
    void reward_money(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            money.crystal1 += 1;
            PlayerPrefs.SetFloat("crystal_save", money.crystal1);
        }
    }
}
