/*
 * Loads the money and crystal balances from saved preferences into static fields that the other
 * scripts read and change; a missing key starts that balance at 0, so a fresh save begins empty.
 */
using UnityEngine;

public class money : MonoBehaviour
{
    public static float money1;
    public static float crystal1;

    void Start()
    {
        // menugarage saves both balances after each purchase and exchange.
        if (PlayerPrefs.HasKey("money_save"))
        {
            money1 = PlayerPrefs.GetFloat("money_save");
        }
        else
        {
            money1 = 0;
        }

        if (PlayerPrefs.HasKey("crystal_save"))
        {
            crystal1 = PlayerPrefs.GetFloat("crystal_save");
        }
        else
        {
            crystal1 = 0;
        }
    }
}
