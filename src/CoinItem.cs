/*
 * Holds references to an icon Image and three Text fields for one coin reward entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinItem : MonoBehaviour {

    public Image icon;
    public Text nomalReward;
    public Text ADReward;
    public Text dayText;
}
