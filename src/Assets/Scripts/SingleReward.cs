/*
 * Renders one reward row: the Text on this object shows the reward's name in a type-specific
 * color, and one cell prefab per unit is instantiated under Content. Nothing removes earlier
 * cells, so calling SetSingleReward again on the same row adds to the existing ones.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SingleReward : MonoBehaviour
{
    private Text NameText;

    public Transform Content;

    public GameObject NormalCell;
    public GameObject HealthCell;
    public GameObject HappinessCell;
    public Image CellContain;

    public GameObject MoneyCell;

    /// <summary>
    /// workRewardType must be a WorkRewardType member name or Enum.Parse throws. A value of zero or
    /// less creates no cells.
    /// </summary>
    public void SetSingleReward(string workRewardType,int value)
    {
        NameText = GetComponent<Text>();

        switch ((WorkRewardType)Enum.Parse(typeof(WorkRewardType), workRewardType))
        {
            // 人脉 and 贡献值 draw one NormalCell per unit with no scaling.
            case WorkRewardType.人脉:
                NameText.text = WorkRewardType.人脉.ToString();
                NameText.color = Color.black;
                for (int i = 0; i < value; i++)
                {
                    Instantiate(NormalCell, Content);
                }
                // Forces the horizontal layout to place the new cells at once.
                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            case WorkRewardType.贡献值:
                NameText.text = WorkRewardType.贡献值.ToString();
                NameText.color = Color.black;

                for (int i = 0; i < value; i++)
                {
                    Instantiate(NormalCell, Content);
                }
                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            // 心情 and 健康 also use one cell per unit, each with its own prefab and color.
            case WorkRewardType.心情:
                NameText.text = WorkRewardType.心情.ToString();
                NameText.color = Color.red;

                for (int i = 0; i < value; i++)
                {
                    Instantiate(HappinessCell, Content);
                }
                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            case WorkRewardType.健康:
                NameText.text = WorkRewardType.健康.ToString();
                NameText.color = Color.green;

                for (int i = 0; i < value; i++)
                {
                    Instantiate(HealthCell, Content);
                }
                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            // Cash shows one MoneyCell per 50, rounded down by integer division: 130 gives 2
            // cells, and 40 gives none. The CellContain image component is removed immediately,
            // for this type only.
            case WorkRewardType.现金:
                NameText.text = WorkRewardType.现金.ToString();
                NameText.color = Color.yellow;
                DestroyImmediate(CellContain);
                value = value / 50;
                for (int i = 0; i < value; i++)
                {
                    Instantiate(MoneyCell, Content);
                }

                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            // The attribute types show one cell per 20, so 45 gives 2 cells.
            case WorkRewardType.想象力:
                NameText.text = WorkRewardType.想象力.ToString();
                NameText.color = Color.blue;
                value = value / 20;
                for (int i = 0; i < value; i++)
                {
                    Instantiate(NormalCell, Content);
                }

                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            // Same per-20 scale as 想象力.
            case WorkRewardType.记忆力:
                NameText.text = WorkRewardType.记忆力.ToString();
                NameText.color = Color.blue;
                value = value / 20;
                for (int i = 0; i < value; i++)
                {
                    Instantiate(NormalCell, Content);
                }

                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            // Same per-20 scale as 想象力.
            case WorkRewardType.智商:
                NameText.text = WorkRewardType.智商.ToString();
                NameText.color = Color.blue;
                value = value / 20;
                for (int i = 0; i < value; i++)
                {
                    Instantiate(NormalCell, Content);
                }

                Content.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
                break;
            default:
                break;
        }

    }
}
