/*
 * Shows every frame whether makeup has been done today, green for done and red for not, based on
 * InteractiveManager's check.
 */
using UnityEngine;
using UnityEngine.UI;

public class CosmeticReminder : MonoBehaviour
{
    private void Update()
    {
        if (InteractiveManager.Instance.CheckIfCosmetic())
        {
            GetComponent<Text>().text = "今日已化妆";
            GetComponent<Text>().color = Color.green;
        }
        else
        {
            GetComponent<Text>().text = "今日未化妆";
            GetComponent<Text>().color = Color.red;
        }
    }
}
