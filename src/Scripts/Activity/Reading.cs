/*
 * Declares Reading as an Activity subtype that adds no members of its own.
 */
using UnityEngine;

public class Reading : Activity{

}
