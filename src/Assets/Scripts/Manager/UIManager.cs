/*
 * Keeps the first UIManager that wakes as the shared Instance.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    void Awake()
    {

        if (Instance == null)
        {
            Instance = this;
        }

    }
}
