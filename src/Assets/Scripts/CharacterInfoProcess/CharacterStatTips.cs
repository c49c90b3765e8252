/*
 * Tooltip panel that shows itself with a given title and body text, and hides by deactivating its
 * own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;



public class CharacterStatTips : MonoBehaviour
{


    public Text Title;
    public Text Expland;



    public void  ShowText(string Title,string Expland)
    {
        this.gameObject.SetActive(true);
        this.Title.text = Title;
        this.Expland.text = Expland;
    }

    public void HideText()
    {
        this.gameObject.SetActive(false);
    }

}
