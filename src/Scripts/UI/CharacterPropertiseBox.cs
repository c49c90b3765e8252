/*
 * Unity component whose Start and Update methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterPropertiseBox : MonoBehaviour{

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
