/*
 * Holds the player character's cash, skill list, attribute object and horizontal movement, and
 * runs the wake-up step of each new day as well as save and load. Cash changes go through the
 * money methods, which report through MessageManager and, when spending, refresh Timer's display.
 * Skill growth multiplies each skill's attribute weights by values from playerPropertise and then
 * by a happiness factor. Walking runs as a coroutine that steps a fixed MovingSpeed per frame and
 * moves the main camera by the same amount, and walkingStat blocks steps into a wall after a
 * collision. 初始化 sets up a new game, while SaveDate and LoadGame write and read money and
 * attributes as a binary file whose types are limited by a binder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake; Walk and Idle drive only its "WalkToLeft" and "WalkToRight" bools.
    /// </summary>
    private Animator animator;
    [SerializeField]
    [Header("移动速度，必须以0.01f的整数倍为单位")]
    private float MovingSpeed;
    [Header("判断角色是否停止的最小距离")]
    public float MinDistance;

    private bool isWalkingToLeft;
    private bool isWalkingToRight;


    /// <summary>
    /// Current cash, set by SetMoney or LoadGame; SpendMoney does not check the balance, so callers
    /// that need a check go through TrySpendMoney or IsMoneyEnough.
    /// </summary>
    private int money;
    //金钱
    private int TotalEarnMoney;
    //总赚取的钱
    public int PartTimeJobEffecien;
    //赚取钱的影响参数
    public WalkingStat walkingStat;
    /// <summary>
    /// Set to whichever Player runs Awake first; later Players leave it unchanged, and methods such
    /// as 生病 reach the player through it.
    /// </summary>
    public static Player Instance;

    //角色基础属性 如果是abstract会即使有属性编辑器不被序列化，把属性值归零
    [HideInInspector]
    public PlayerPropertise playerPropertise;
    [SerializeField]
    [Header("饥饿流失的速率")]
    private float hungerLosingRate;
    [SerializeField]
    [Header("疲劳流失的速率")]
    private float strengthLosingRate;
    [SerializeField]
    [Header("心情流失的速率")]
    private float happinessLosingRate;
    //技能   
    public List<Skill> SkillList = new List<Skill>();


    #region 角色等级信息处理
    /// <summary>
    /// Builds the text for a level: level 1 gets the fixed no-bonus text, and for example level 3
    /// gives +15 per day and +300 starting cash, which matches the 100 × level that SetMoney gives.
    /// </summary>
    public static string GetCharacterLevelEffect(int CharacterLevel)
    {
        if (CharacterLevel == 1)
        {
            return "无加成";
        }
        else
        {
            return "基础属性+" + (CharacterLevel * 5).ToString() + "/每天；开局现金+" + (CharacterLevel * 100).ToString();
        }
    }
    #endregion

    #region Money  
    public int GetTotalEarmMoney
    {
        get { return TotalEarnMoney; }
    }

    public int GetMoney
    {
        get { return money; }
    }

    /// <summary>
    /// Reads the level from PlayerPrefs and falls back to 1 when the key is absent, so level 2
    /// starts with 200; it also resets the lifetime earnings.
    /// </summary>
    private void SetMoney()
    {
        int characterlevel = 1;
        if (PlayerPrefs.HasKey("PipiCharacterLevel"))
        {
            characterlevel = PlayerPrefs.GetInt("PipiCharacterLevel");
        }
        money = 100 * characterlevel;
        TotalEarnMoney = 0;
    }

    /// <summary>
    /// Adds cash and pushes a message, but leaves TotalEarnMoney unchanged.
    /// </summary>
    public void GainMoneyAndSay(int value)
    {
        money += value;
        MessageManager.Instance.PushMessageInStack("现金+" + value.ToString());
    }

    /// <summary>
    /// The only method that adds to TotalEarnMoney; the earned amount is scaled by
    /// PartTimeJobEffecien as a percentage bonus.
    /// </summary>
    public void GainMoneyByPartTimeJob(int value)
    {
        // Example: an effect of 15 and a value of 50 give a rate of 1.15; 57.5 is truncated to 57.
        float rate = (100 + PartTimeJobEffecien) / 100f;
        int realvalue = (int)(value * rate);
        money += realvalue;
        MessageManager.Instance.PushMessageInStack("现金+" + realvalue.ToString());
        TotalEarnMoney += realvalue;
        // Called on every part-time payment, not just the first.
        AchivementSystem.Instance.MakeAchivement("打工皇帝");
    }

    /// <summary>
    /// Adds cash silently: no message, no display refresh and no lifetime total.
    /// </summary>
    public void GainMoney(int value)
    {
        money += value;
    }

    /// <summary>
    /// Only checks the balance and deducts nothing; on failure it shows the red message and returns
    /// false.
    /// </summary>
    public bool IsMoneyEnough(int value)
    {
        if (money >= value)
        {
            return true;
        }
        else
        {
            MessageManager.Instance.ShowMessageImmediate("没有那么多钱啦！", MessageColor.Red);
            return false;
        }
    }

    /// <summary>
    /// Check and deduct in one step; an equal amount passes, so the balance can reach exactly 0.
    /// </summary>
    public bool TrySpendMoney(int value)
    {
        if (money >= value)
        {
            SpendMoney(value);
            return true;
        }
        else
        {
            MessageManager.Instance.ShowMessageImmediate("没有那么多钱啦！", MessageColor.Red);
            return false;
        }
    }

    /// <summary>
    /// Deducts without checking and refreshes Timer's cash display.
    /// </summary>
    public void SpendMoney(int value)
    {
        money -= value;
        Timer.Instance.MoneyDisplay();
    }
    /// <summary>
    /// Same as SpendMoney, and also pushes a "-value" message.
    /// </summary>
    public void SpendMoneyAndTalk(int value)
    {
        money -= value;
        Timer.Instance.MoneyDisplay();
        MessageManager.Instance.PushMessageInStack("现金-" + value.ToString());
    }

    #endregion.

    #region 技能
    /// <summary>
    /// Adds value plus up to ±30% random noise to the first skill whose name matches; if no skill
    /// matches, nothing changes.
    /// </summary>
    public void ImproveSkillInRandom(SkillType name, int value)
    {
        // Example: value 10 gives noise in [-3, 3]; 2.7 truncates to 2 for +12, and -2.7 truncates
        // to -2 for +8.
        float randomValue = 0.3f * value;
        float finalValue = Random.Range(-randomValue, randomValue);
        foreach (Skill playerSkill in SkillList)
        {
            if (playerSkill.SkillName.Equals(name))
            {
                // A skill at exactly 0 is left unchanged by both improve methods, so it only grows
                // once something else has set it above 0.
                if (playerSkill.SkillValue == 0)
                {

                }
                else
                {
                    playerSkill.SkillValue += (int)finalValue + value;
                }
                return;
            }
        }
    }
    /// <summary>
    /// 技能提升
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void ImproveSkill(SkillType name, int value)
    {
        // Only the first skill with a matching name is raised, by the attribute-weighted amount
        // from CaculateSkillImproveValue scaled by the happiness factor; if no skill matches,
        // nothing happens.
        foreach (Skill playerSkill in SkillList)
        {
            if (playerSkill.SkillName.Equals(name))
            {
                //计算某项技能可以提升的值
                float finalValue = CaculateSkillImproveValue(playerSkill, value);
                //根据幸福度计算提升的值;
                finalValue = HappinessStatInfluence(finalValue);

                // The zero check comes after the gain is computed, so a skill at 0 still gets the
                // gain computed but never applied.
                if (playerSkill.SkillValue == 0)
                {

                }
                else
                {
                    playerSkill.SkillValue += finalValue;
                }

                return;
            }
        }
    }
    //计算某项技能可以提升的值
    private float CaculateSkillImproveValue(Skill skill, int Value)
    {
        // Sums weight × Value × attribute / 100 over the skill's dependencies: for example, weight
        // 0.5, Value 10 and an attribute of 60 add 3, and a second dependency adds its own share;
        // names outside the switch add nothing.
        float result = 0;
        //根据技能提升与不同的角色属性将提升的值乘以该属性的权重
        foreach (DependentPropertise propertise in skill.DependentPropertiseList)
        {
            switch (propertise.PropertiseName)
            {
                case 角色属性名.体质:
                    result += propertise.propertiseWeight * Value * playerPropertise.GetConstitution / 100f;
                    break;
                case 角色属性名.创造力:
                    result += propertise.propertiseWeight * Value * playerPropertise.GetCreativeAbility / 100f;
                    break;
                case 角色属性名.幸运:
                    result += propertise.propertiseWeight * Value * playerPropertise.GetLucky / 100f;
                    break;
                case 角色属性名.情商:
                    result += propertise.propertiseWeight * Value * playerPropertise.GetEQ / 100f;
                    break;
                case 角色属性名.意志力:
                    result += propertise.propertiseWeight * Value * playerPropertise.GetWillPower / 100f;
                    break;
                case 角色属性名.智商:
                    result += propertise.propertiseWeight * Value * playerPropertise.GetWisdom / 100f;
                    break;
                case 角色属性名.魅力:
                    result += propertise.propertiseWeight * Value * playerPropertise.GetCharm / 100f;
                    break;
                default:
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// Scales a skill gain by the current happiness state; for example 3 becomes 3.3 in the ×1.1
    /// state and 1.2 in the ×0.4 state.
    /// </summary>
    private float HappinessStatInfluence(float value)
    {
        switch (playerPropertise.GetHappinessStat)
        {
            case HappinessStat.不开心:
                return value * 0.9f;
            case HappinessStat.开心:
                return value * 1.1f;
            case HappinessStat.难过:
                return value * 0.7f;
            case HappinessStat.很悲伤:
                return value * 0.4f;
            case HappinessStat.自暴自弃:
                return value * 0.1f;
            default:
                // Any state not listed ends up here and returns 0, so no skill grows in that
                // state.
                Debug.LogError("somethingWrong");
                break;
        }
        return 0;
    }

    #endregion


    #region 基本逻辑

    private void Awake()
    {
        // Fetched here, before any Walk or Idle call can use it.
        animator = GetComponent<Animator>();
        if (Instance == null)
        {
            Instance = this;
        }
    }
    // Use this for initialization
    void Start()
    {
        // Starting as Normal means neither walking direction is blocked until a wall is hit.
        walkingStat = WalkingStat.Normal;
    }

    //用来执行睡眠相关逻辑，并回复角色的一些属性
    public void NewDay()
    {
        // Order matters: sickness is rolled first, oversleeping only when the player is not sick,
        // and a normal wake-up only when both rolls fail.
        if (Check生病())
        {
            生病();
        }
        else if (Check睡懒觉())
        {
            睡懒觉();
        }
        else
        {
            正常睡醒();
        }
    }

    /// <summary>
    /// Health above 80 never causes sickness; below that the chance is 0.2 plus 0.03 per point:
    /// health 70 gives 0.5, and health 53 gives 1.01, which makes sickness certain.
    /// </summary>
    private bool Check生病()
    {
        if (playerPropertise.GetHealth > 80)
        {
            return false;
        }
        else
        {
            float possiblity = 0.2f;
            possiblity += (80 - playerPropertise.GetHealth) * 0.03f;
            if (Random.value < possiblity)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Same formula as Check生病, applied to happiness: happiness 60 gives a 0.8 chance of
    /// oversleeping.
    /// </summary>
    private bool Check睡懒觉()
    {
        if (playerPropertise.GetHappiness > 80)
        {
            return false;
        }
        else
        {
            float possiblity = 0.2f;
            possiblity += (80 - playerPropertise.GetHappiness) * 0.03f;
            if (Random.value < possiblity)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Costs 50 action points and recovers 3 health, then shows one random line and one event text
    /// from the arrays for the current WhosWorld; any other world value shows nothing.
    /// </summary>
    private void 生病()
    {
        Timer.Instance.ActionPointLose(50);
        Player.Instance.playerPropertise.HealthRecover(3);
        string[] SayArray = { "咳咳咳。。。感觉身体有点不舒服。", "阿秋~！阿秋~!不行了，感冒了，再休息一会。", "头好晕。。。最近是不是太不注意身体了。" };
        string[] Pipi需要回避 = { "你感到身体不舒服，于是继续在床上休息了一会。" };
        string[] SayArrayForTaldaria = { "头好痛。。。是昨晚熬夜写代码太拼了嘛？", "咳咳，咳咳，，好难过，可能感冒了。", "好累，明明睡了一个晚上身体却还是没有力气。" };
        string[] Xiaohu需要回避 = { "你感到身体不舒服，于是继续在床上休息了一会。" };
        string[] SayArrayForFeifei = { "呜呜呜~~~头好晕哦。。。妈妈在旁边就好了。", "身体好难受。。。估计是生病了。", "喉咙好痛哦。。。不想动。。。" };
        string[] Feifei需要回避 = { "你感到身体不舒服，于是继续在床上休息了一会。" };

        string SayWord = SayArray[Random.Range(0, SayArray.Length)];
        string Pipi回避 = Pipi需要回避[Random.Range(0, Pipi需要回避.Length)];
        string SayWordForTaldaria = SayArrayForTaldaria[Random.Range(0, SayArrayForTaldaria.Length)];
        string Xiaohu回避 = Xiaohu需要回避[Random.Range(0, Xiaohu需要回避.Length)];
        string SayWordForFeifei = SayArrayForFeifei[Random.Range(0, SayArrayForFeifei.Length)];
        string Feifei回避 = Feifei需要回避[Random.Range(0, Feifei需要回避.Length)];

        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            DialogueManager.Instance.SayWordAndEventOccur(SayWord, Pipi回避);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            DialogueManager.Instance.SayWordAndEventOccur(SayWordForTaldaria, Xiaohu回避);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            DialogueManager.Instance.SayWordAndEventOccur(SayWordForFeifei, Feifei回避);
        }
    }
    /// <summary>
    /// Costs 30 action points with no health change; the dialogue choice works as in 生病.
    /// </summary>
    private void 睡懒觉()
    {
        Timer.Instance.ActionPointLose(30);
        string[] SayArray = { "不想起床。。。。。。", "起床干点啥呢。。。我不知道，没有动力。", "果然还是偷懒比较轻松吧。" };
        string[] Pipi需要回避 = { "你心情不太好，也没有起床的动力，于是赖在床上玩了挺久的手机。", "你感觉很困，于是把闹钟掐掉，立马又睡了过去。等你再醒过来的时候，太阳已经快照到屁股了。" };
        string[] SayArrayForTaldaria = { "心情好差，再睡会吧。", "被子好舒服哦，还是继续睡觉吧。", "刚刚那个美梦还没做完呢。。。我要睡个回笼觉接上。" };
        string[] Xiaohu需要回避 = { "你感觉没什么动力起床，于是睡了个懒觉。" };
        string[] SayArrayForFeifei = { "好难过，做了个噩梦。。。好害怕。再躺一会吧。" };
        string[] Feifei需要回避 = { "你感觉没什么动力起床，于是睡了个懒觉。" };

        string SayWord = SayArray[Random.Range(0, SayArray.Length)];
        string Pipi回避 = Pipi需要回避[Random.Range(0, Pipi需要回避.Length)];
        string SayWordForTaldaria = SayArrayForTaldaria[Random.Range(0, SayArrayForTaldaria.Length)];
        string Xiaohu回避 = Xiaohu需要回避[Random.Range(0, Xiaohu需要回避.Length)];
        string SayWordForFeifei = SayArrayForFeifei[Random.Range(0, SayArrayForFeifei.Length)];
        string Feifei回避 = Feifei需要回避[Random.Range(0, Feifei需要回避.Length)];


        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            DialogueManager.Instance.SayWordAndEventOccur(SayWord, Pipi回避);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            DialogueManager.Instance.SayWordAndEventOccur(SayWordForTaldaria, Xiaohu回避);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            DialogueManager.Instance.SayWordAndEventOccur(SayWordForFeifei, Feifei回避);
        }
    }

    /// <summary>
    /// Picks wake-up lines by school year and by days remaining: 10 - GetDay &gt; 3 holds up to day
    /// 6, and from day 7 the near-the-end lines are used.
    /// </summary>
    private void 正常睡醒()
    {
        // The fourth school year gets its own set of lines.
        if (GameManager.Instance.CurrentSchoolYear != SchoolYear.第四学年)
        {
            if (10 - Timer.Instance.GetDay > 3)
            {
                string[] SayArray = { "新的一天。。。加油。", "时间好快啊，又是一天开始了。", "我昨天有进步吗，今天不能那么散漫了。" };
                string[] SayArrayForTaldaria = { "一日之计在于晨，开始学习吧。", "人生苦短，不能睡懒觉啊。", "啊，感觉起床铃听腻了。。。下次换一首吧" };
                string[] SayArrayForFeifei = { "新的一天，等会去学生会办公室看看有啥新的工作吧。", "今天天气真好~等会画个美美的妆出门吧。", "是不是要抓紧复习了。。。可不能挂科啊。" };

                string SayWord = SayArray[Random.Range(0, SayArray.Length)];
                string SayWordForTaldaria = SayArrayForTaldaria[Random.Range(0, SayArrayForTaldaria.Length)];
                string SayWordForFeifei = SayArrayForFeifei[Random.Range(0, SayArrayForFeifei.Length)];

                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWord);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWordForTaldaria);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWordForFeifei);
                }
            }
            else
            {
                string[] SayArray = { "快要考试了啊，赶紧看看还有什么课程没完成的。", "临近考试了，这个学期也快结束了吗。", "再坚持几天就放假了，加油加油~~" };
                string[] SayArrayForTaldaria = { "再有几天就考试了，终于可以回家了。", "对了，得赶紧买一下回家的机票才行，过几天就涨价了。", "期末了，感觉学校的气氛都不一样了。大家都在紧张的复习啊。" };
                string[] SayArrayForFeifei = { "啊啊啊。。。快考试了。平时都在做学生工作，都没怎么复习嘛！！", "期末了，如果这时候我有个学霸男朋友该多好啊。", "快考试了啊，感觉早点起床学习吧。" };

                string SayWord = SayArray[Random.Range(0, SayArray.Length)];
                string SayWordForTaldaria = SayArrayForTaldaria[Random.Range(0, SayArrayForTaldaria.Length)];
                string SayWordForFeifei = SayArrayForFeifei[Random.Range(0, SayArrayForFeifei.Length)];

                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWord);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWordForTaldaria);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWordForFeifei);
                }
            }
        }
        else
        {
            if (10 - Timer.Instance.GetDay > 3)
            {
                string[] SayArray = { "一天天这样过去，大学生活也快结束了呢。", "睡得越来越晚了，写论文压力好大。", "好想再睡会，但是毕业论文要紧啊。" };
                string[] SayArrayForTaldaria = { "大四了啊，得准备简历了。要做的事还有好多呢，加油。", "以后要做点什么工作呢，唉，如果能一直读书就好了。", "早点起床做毕业设计了，再赖床可不行。" };
                string[] SayArrayForFeifei = { "一下子就大四了，快毕业了，有点伤感呢。。", "不知道以后毕业了要干些什么，下次请教一下学长吧。" };

                string SayWord = SayArray[Random.Range(0, SayArray.Length)];
                string SayWordForTaldaria = SayArrayForTaldaria[Random.Range(0, SayArrayForTaldaria.Length)];
                string SayWordForFeifei = SayArrayForFeifei[Random.Range(0, SayArrayForFeifei.Length)];

                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWord);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWordForTaldaria);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWordForFeifei);
                }
            }
            else
            {
                string[] SayArray = { "答辩日越来越近了，好紧张啊。。。", "只剩几天。。。就要答辩了！！！坚持住啊。", "快要论文答辩了，赶紧检查一下论文还有没有什么纰漏。" };
                string[] SayArrayForTaldaria = { "过几天就答辩了，感觉起床。赶紧检查一下毕设还有没有什么纰漏。" };

                string SayWord = SayArray[Random.Range(0, SayArray.Length)];
                string SayWordForTaldaria = SayArrayForTaldaria[Random.Range(0, SayArrayForTaldaria.Length)];

                if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWord);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWordForTaldaria);
                }
                else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
                {
                    DialogueManager.Instance.SayMyWordAndShowGain(SayWord);
                }
            }
        }
    }

    /// <summary>
    /// 走到某处某处
    /// </summary>
    /// <param name="PositionX"></param>
    public void WalkTo(float PositionX)
    {
        // Stop cancels any earlier walk and resets the animator first, so only one DoWalkTo runs
        // at a time.
        Stop();
        StartCoroutine("DoWalkTo", PositionX);
    }

    /// <summary>
    /// Clearing both bools returns the animator to its non-walking state.
    /// </summary>
    public void Idle()
    {
        animator.SetBool("WalkToRight", false);
        animator.SetBool("WalkToLeft", false);
    }

    /// <summary>
    /// Steps once per frame toward PositionX: a Distance of 0 or more, meaning the player is at or
    /// to the right of the target, steps left. The coroutine ends with Idle, or earlier when a wall
    /// collision calls Stop.
    /// </summary>
    IEnumerator DoWalkTo(float PositionX)
    {
        float Distance = transform.position.x - PositionX;
        // Starting at 0.6 plays a footstep on the first frame, then roughly every 0.6 seconds
        // after that.
        float time = 0.6f;
        while (Mathf.Abs(Distance) > MinDistance)
        {
            Distance = transform.position.x - PositionX;
            if (Distance >= 0)
            {
                Walk(Direction.ToLeft);
            }
            if (Distance < 0)
            {
                Walk(Direction.ToRight);
            }
            time += Time.deltaTime;
            if (time >= 0.6f)
            {
                SoundManager.Instance.PlayFootStepSound();
                time = 0;
            }
            yield return null;
        }
        Idle();
    }

    /// <summary>
    /// 立即停下
    /// </summary>
    public void Stop()
    {
        // StopAllCoroutines ends every coroutine on this component, not only a walk.
        StopAllCoroutines();
        Idle();
    }

    /// <summary>
    /// A step toward the wall that was last hit is skipped; a step away from it clears the block.
    /// The camera moves by the same amount through the main camera's CameraMove, which must be
    /// present on it.
    /// </summary>
    public void Walk(Direction direction)
    {
        if (direction.Equals(Direction.ToLeft) && walkingStat != WalkingStat.ToLeftEnd)
        {
            animator.SetBool("WalkToRight", false);
            animator.SetBool("WalkToLeft", true);
            transform.position += Vector3.left * MovingSpeed;
            Camera.main.GetComponent<CameraMove>().MoveCamera(-MovingSpeed);
            if (walkingStat.Equals(WalkingStat.ToRightEnd))
            {
                walkingStat = WalkingStat.Normal;
            }


        }
        if (direction.Equals(Direction.ToRight) && walkingStat != WalkingStat.ToRightEnd)
        {
            animator.SetBool("WalkToLeft", false);
            animator.SetBool("WalkToRight", true);
            transform.position += Vector3.right * MovingSpeed;
            Camera.main.GetComponent<CameraMove>().MoveCamera(MovingSpeed);
            if (walkingStat.Equals(WalkingStat.ToLeftEnd))
            {
                walkingStat = WalkingStat.Normal;
            }
        }

    }

    /// <summary>
    /// Walls are recognised by GameObject name; the block is set before Stop, so the next walk
    /// toward that wall cannot take even one step.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.gameObject.name == "LeftWall")
        {
            WalkToEnd(Direction.ToLeft);
            Stop();
        }
        if (collision.collider.gameObject.name == "RightWall")
        {
            WalkToEnd(Direction.ToRight);
            Stop();
        }
    }

    /// <summary>
    /// Records which wall was hit; Walk reads this to skip further steps in that direction.
    /// </summary>
    private void WalkToEnd(Direction direction)
    {
        if (direction.Equals(Direction.ToLeft))
        {
            walkingStat = WalkingStat.ToLeftEnd;
        }
        if (direction.Equals(Direction.ToRight))
        {
            walkingStat = WalkingStat.ToRightEnd;
        }
    }

    private void SetPlayerPropertise()
    {
        // Gives a fresh attribute object for a new game.
        playerPropertise = new PlayerPropertise(1);
    }

    /// <summary>
    /// Scales the elapsed amount by activity before the loss is applied, truncating the result:
    /// physical work at 10 gives 12 hunger and 12 strength, mental work gives 10 hunger and 12
    /// strength, sleep gives only 3 hunger, and eating gives only 10 strength.
    /// </summary>
    public void PropertiseChangerWithTime(int howmanytime, BodyCosumeType type)
    {
        switch (type)
        {
            case BodyCosumeType.体力运功:
                playerPropertise.HungerLoseWithTime((int)(1.2f * howmanytime), hungerLosingRate);
                playerPropertise.StrengthLoseWithTime((int)(1.2f * howmanytime), strengthLosingRate);
                break;
            case BodyCosumeType.正常情况:
                playerPropertise.HungerLoseWithTime(howmanytime, hungerLosingRate);
                playerPropertise.StrengthLoseWithTime(howmanytime, strengthLosingRate);
                break;
            case BodyCosumeType.脑力运动:
                playerPropertise.HungerLoseWithTime(howmanytime, hungerLosingRate);
                playerPropertise.StrengthLoseWithTime((int)(1.2f * howmanytime), strengthLosingRate);
                break;
            case BodyCosumeType.睡眠:
                playerPropertise.HungerLoseWithTime((int)(0.3f * howmanytime), hungerLosingRate);
                break;
            case BodyCosumeType.进食:
                playerPropertise.StrengthLoseWithTime(howmanytime, strengthLosingRate);
                break;
            case BodyCosumeType.不消耗:
                break;
            default:
                break;
        }
    }

    #endregion

    #region 存档读档

    /// <summary>
    /// New-game setup; a later LoadGame overwrites these values when a save file exists.
    /// </summary>
    public void 初始化()
    {
        SetMoney();
        SetPlayerPropertise();
    }

    /// <summary>
    /// Only the attribute object, cash, job effect and lifetime earnings are written; SkillList and
    /// walking state are not part of the save. File.Create replaces any earlier save.
    /// </summary>
    public void SaveDate()
    {
        PlayerSaver playerSaver = new PlayerSaver();//玩家数据存储类
        playerSaver.playerPropertise = playerPropertise;
        playerSaver.money = money;
        playerSaver.PartTimeJobEffecien = PartTimeJobEffecien;
        playerSaver.TotalEarnMoney = TotalEarnMoney;

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/player.save");//生成一个file存储文件，以二进制形式
        bf.Serialize(file, playerSaver);//调用二进制序列化方法，传入stream和要序列化的对象
        file.Close();
    }

    /// <summary>
    /// Without a save file the current values stay as they are. The binder is set before
    /// Deserialize, so a save with a rejected type throws before any field is assigned.
    /// </summary>
    public void LoadGame() //加载数据文件
    {
        if (File.Exists(Application.persistentDataPath + "/player.save")) //判断file是否存在
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/player.save", FileMode.Open);//以流的形式打开文件
            PlayerSaver saver = (PlayerSaver)bf.Deserialize(file);
            file.Close();

            playerPropertise = saver.playerPropertise;
            money = saver.money;
            PartTimeJobEffecien = saver.PartTimeJobEffecien;
            TotalEarnMoney = saver.TotalEarnMoney;
        }
    }

    //只允许存档中出现游戏自身的类型与基础类型
    private class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the stored type name; a name that does not resolve, or a type that is not
        /// allowed, throws SerializationException and stops loading.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowedType(type))
            {
                throw new SerializationException("存档中包含不允许的类型：" + typeName);
            }
            return type;
        }

        /// <summary>
        /// Checks types recursively: an array is judged by its element type, and a generic type
        /// needs every argument allowed and its own namespace to be System.Collections.Generic. For
        /// example, List&lt;Skill&gt; passes when Skill is in this assembly. Any other type must be
        /// from this assembly, a primitive, an enum, string, decimal or DateTime.
        /// </summary>
        private static bool IsAllowedType(System.Type type)
        {
            if (type.IsArray)
            {
                return IsAllowedType(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowedType(argument))
                    {
                        return false;
                    }
                }
                return type.Namespace == "System.Collections.Generic";
            }
            return type.Assembly == typeof(Player).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(System.DateTime);
        }
    }
    #endregion
}
