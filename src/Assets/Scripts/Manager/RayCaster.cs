/*
 * Finds the 2D colliders under the mouse pointer, converting its screen position to a world point
 * through the main camera and testing which colliders overlap that point.
 */
using System.Collections.Generic;
using UnityEngine;

//检测鼠标点击位置下的物体
public static class RayCaster
{
    public static Collider2D CheckKickCollider()
    {
        Collider2D[] colliders = Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        // Returns null when nothing is under the pointer.
        return colliders.Length > 0 ? colliders[0] : null;
    }

    public static List<Transform> CheckAllCollider()
    {
        List<Transform> result = new List<Transform>();
        foreach (Collider2D collider in Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
        {
            result.Add(collider.transform);
        }
        return result;
    }
}
