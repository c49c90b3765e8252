/*
 * Close hides the object that holds this component.
 */
using UnityEngine;

public class MyBedPanel : MonoBehaviour
{
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
