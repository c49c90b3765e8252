/*
 * Rebuilds the reward list: every existing row is removed, then one SingleReward is added per
 * reward string, using the type and value OfficeManager.CheckEffect parses from it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class WorkRewardArea : MonoBehaviour
{
    public Transform Content;
    public SingleReward SingleRewardPrefabs;
    public void SetWorkRewardArea(List<string> RewardList)
    {
        ClearWorkRewardArea();
        foreach (var item in RewardList)
        {
            int value;
            string rewardType = OfficeManager.CheckEffect(item,out value);
            SingleReward singleReward = Instantiate(SingleRewardPrefabs, Content);
            singleReward.SetSingleReward(rewardType, value);
        }
    }

    private void ClearWorkRewardArea()
    {
        // Going from the last child down keeps indices valid while children are destroyed
        // immediately.
        for (int i= Content.childCount-1;i>=0;i--)
        {
            DestroyImmediate(Content.GetChild(i).gameObject);
        }
    }
}
