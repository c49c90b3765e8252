/*
 * Declares a MonoBehaviour component that has no members.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CharacterUpGradePanel : MonoBehaviour
{



}
