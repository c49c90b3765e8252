/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class Place : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
