/*
 * Overlay that, on every enable, picks one hint at random from a fixed list and shows it after a
 * "Tips:" prefix.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackCover : MonoBehaviour
{
    [SerializeField]
    private Text Tips;
    public Text Title;
    string[] stringArray = new string[]
    {
            "对于某门课，你单次学习的效率越高，学习获得的属性奖励越高。",
            "毕业论文写作考验的是你的综合素质，所以每种属性值都很重要哦",
            "大学生活动中心里有很多报酬丰厚的兼职，虽然有一定要求",
            "当你的学习效率低于百分之10以下时，建议先提升属性后再学习哦",
            "选课策略可以有多种，最好是阶梯式，选学分低中高各一门",
            "每年的固定时间，各地点会有地点事件发生，并且会通过邮件通知你",
            "当挂科三门以上时，游戏才会结束。所以实在学不动的课程，可以选择放弃",
            "当和角色的好感度到达25、50、75时，和角色的羁绊会加强哦",
            "当和女性角色的好感度达到75，可以尝试向她告白哦",
            "与某位角色成为情侣的话，羁绊将得到极大加强",
            "可以在手机-联系人界面查看好友羁绊。",
            "心情太低的话，可以通过玩游戏-娱乐匹配提升哦，虽然会损失健康",
            "每天只能吃一次饭，同理只能喝一种饮料",
            "绝大部分角色，一天内只能互动有限次数",
            "建议先探索校园，熟悉了人物事件以后，再规划游戏路线。",
            "游戏每天结束时会自动保存。"
    };

    private void OnEnable()
    {
        SetTips();
    }

    private void SetTips()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs 0 to 15
        // over the 16 hints.
        string text = stringArray[Random.Range(0, stringArray.Length)];
        Tips.text = "Tips:" + text;   
    }

    void DestroyItself()
    {
        // Destroys the whole GameObject, not only this component.
        Destroy(this.gameObject);
    }
}
