/*
 * Lets the player pick a new project type and then either start a project or practise coding. Each
 * time the panel is enabled, the five type buttons get fresh listeners that call ShowAction with
 * their type. ShowAction fills in the description and yield texts. For the four project types it
 * compares the player's displayed code skill with the matching public threshold, and either
 * enables NewProjectBtn and rebinds it to DoAction or disables it with an unlock hint. DoAction
 * refuses while InteractiveManager reports a coding program in progress; otherwise it starts a
 * zcode project or runs a practice session.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewProjectPanel : MonoBehaviour
{
	public Button PracticeBtn, JBBtn, PliBtn, AppBtn, GameBtn, NewProjectBtn;

	public Text NewProjectBtnText, EffectionText, DescriptText, shouyi;

    public Zcode zcode;

    /// <summary>
    /// Minimum displayed code skill needed to unlock each project type; each is set in the
    /// inspector and compared with &gt;= in ShowAction.
    /// </summary>
    public int 应用程序最低编程需求;

    public int 游戏最低编程需求;

    public int 脚本最低编程需求;

    public int 插件最低编程需求;

	void OnEnable()
	{
		// Runs on every enable, not only the first, so listener setup must clear old listeners to
		// avoid stacking duplicates.
		SetThis ();
	}

	//event system
	void SetThis()
	{
		//PracticeBtn
		PracticeBtn.onClick.RemoveAllListeners();
		PracticeBtn.onClick.AddListener(() => 
			{
				ShowAction(NewProjectType.练习编程);
				SoundManager.Instance.PlayGameClickSound();							
			});
		//JBBtn
		JBBtn.onClick.RemoveAllListeners();
		JBBtn.onClick.AddListener(() => 
			{
				ShowAction(NewProjectType.编写脚本);
				SoundManager.Instance.PlayGameClickSound();							
			});
		//PliBtn
		PliBtn.onClick.RemoveAllListeners();
		PliBtn.onClick.AddListener(() => 
			{
				ShowAction(NewProjectType.编写插件);
				SoundManager.Instance.PlayGameClickSound();							
			});
		//AppBtn
		AppBtn.onClick.RemoveAllListeners();
		AppBtn.onClick.AddListener(() => 
			{
				ShowAction(NewProjectType.应用程式);
				SoundManager.Instance.PlayGameClickSound();							
			});
		//GameBtn
		GameBtn.onClick.RemoveAllListeners();
		GameBtn.onClick.AddListener(() => 
			{
				ShowAction(NewProjectType.游戏软件);
				SoundManager.Instance.PlayGameClickSound();							
			});
	}

	public void ShowAction(NewProjectType newProjectType)
	{
		switch (newProjectType) 
		{
		//应用
		case NewProjectType.应用程式:				
			DescriptText.text = "应用程式是针对某种应用目的而设计的软件，多作为工具被用户所使用。要写出一个优秀，受欢迎的应用程式，必须针对性地对用户需求做出详细的调查，合理的设计，以及较高的编程水平。";
			shouyi.text = "中下载量，中收入。属性要求高";
                // Unlocks at equality: with a threshold of 50, a skill of 50 enables the button.
                if (Player.Instance.playerPropertise.GetDisplayCodeSkill >= 应用程序最低编程需求)
                {
                    NewProjectBtn.interactable = true;
                    EffectionText.text = string.Empty;
                    NewProjectBtnText.text = "新建项目";
                    // Rebinding here ties NewProjectBtn to the type shown last, so clicking it
                    // creates that type and not an earlier selection.
                    NewProjectBtn.onClick.RemoveAllListeners();
                    NewProjectBtn.onClick.AddListener(() => 
			        {
				        DoAction(NewProjectType.应用程式);
				        SoundManager.Instance.PlayGameClickSound();							
			        });
                }
                else
                {
                    // Listeners from an earlier selection stay attached, but the button cannot be
                    // clicked while interactable is false.
                    NewProjectBtn.interactable = false;
                    EffectionText.text = "编程>" + 应用程序最低编程需求.ToString() + "时解锁";
                    NewProjectBtnText.text = "新建项目";
                }				
			break;
		//游戏软件
		case NewProjectType.游戏软件:
			DescriptText.text = "游戏软件是专为娱乐用户为目的开发的应用，游戏有最高的收益，同时也很容易吸引用户下载，然而游戏的开发也是最为困难的。";
			shouyi.text = "中下载量，高收入。属性要求很高";

                if (Player.Instance.playerPropertise.GetDisplayCodeSkill >= 游戏最低编程需求)
                {
                    NewProjectBtn.interactable = true;
                    EffectionText.text = string.Empty;
                    NewProjectBtnText.text = "新建项目";
                    NewProjectBtn.onClick.RemoveAllListeners();
                    NewProjectBtn.onClick.AddListener(() => 
			        {
				        DoAction(NewProjectType.游戏软件);
				        SoundManager.Instance.PlayGameClickSound();							
			        });
                }
                else
                {
                    NewProjectBtn.interactable = false;
                    EffectionText.text = "编程>" + 游戏最低编程需求.ToString() + "时解锁";
                    NewProjectBtnText.text = "新建项目";
                }				

			break;
		//插件
		case NewProjectType.编写插件:
			DescriptText.text = "插件，一般为附属于一些应用程式的辅助工具。多用于多方面拓展应用程式的功能，需要一定的技术门槛。";
			shouyi.text = "低下载量，低收入。属性要求一般";

                if (Player.Instance.playerPropertise.GetDisplayCodeSkill >= 插件最低编程需求)
                {
                    NewProjectBtn.interactable = true;
                    EffectionText.text = string.Empty;
                    NewProjectBtnText.text = "新建项目";
                    NewProjectBtn.onClick.RemoveAllListeners();
                    NewProjectBtn.onClick.AddListener(() =>
                    {
                        DoAction(NewProjectType.编写插件);
                        SoundManager.Instance.PlayGameClickSound();
                    });
                }
                else
                {
                    NewProjectBtn.interactable = false;
                    EffectionText.text = "编程>" + 插件最低编程需求.ToString() + "时解锁";
                    NewProjectBtnText.text = "新建项目";
                }				
			break;
		//编写脚本
		case NewProjectType.编写脚本:
			shouyi.text = "低下载量，极低收入。属性要求低";
			DescriptText.text = "脚本，一般为了实现某个小型功能而编写。往往用直接贴代码的形式分享于互联网，多为提供给那些能够读懂代码的使用者所使用。无论什么水平，只要有一定的编程基础就能够编写自己的脚本。";

                if (Player.Instance.playerPropertise.GetDisplayCodeSkill >= 脚本最低编程需求)
                {
                    NewProjectBtn.interactable = true;
                    EffectionText.text = string.Empty;
                    NewProjectBtnText.text = "新建项目";
                    NewProjectBtn.onClick.RemoveAllListeners();
                    NewProjectBtn.onClick.AddListener(() =>
                    {
                        DoAction(NewProjectType.编写脚本);
                        SoundManager.Instance.PlayGameClickSound();
                    });
                }
                else
                {
                    NewProjectBtn.interactable = false;
                    EffectionText.text = "编程>" + 脚本最低编程需求.ToString() + "时解锁";
                    NewProjectBtnText.text = "新建项目";
                }				
			break;
		//练习编程
		case NewProjectType.练习编程:
			shouyi.text = "编程+15";
			DescriptText.text = "无论是谁，都不是生下来就会写代码的。一个软件工程专业的学生，需要终生学习，才能在未来成为一个优秀的程序员。而这一切，都要从模仿别人的代码，一遍又一遍地调试开始。";
			// Practice has no skill threshold, so the button is always enabled here; the
			// action-point check happens in DoAction.
			NewProjectBtn.interactable = true;
			EffectionText.text = "需行动力30；提高编程";
			NewProjectBtnText.text = "开始练习";
			NewProjectBtn.onClick.RemoveAllListeners();
			NewProjectBtn.onClick.AddListener(() =>
			{
				DoAction(NewProjectType.练习编程);
				SoundManager.Instance.PlayGameClickSound();
			});
			break;
		}
	}

	public void DoAction(NewProjectType newProjectType)
	{
        // A pending coding program blocks every choice, including practice, and only shows a
        // dialogue line.
        if(InteractiveManager.Instance.CheckCodingProgram())
        {
            DialogueManager.Instance.SayMyWord("还有尚未完成发布的项目呢，先把手上的项目做好发布了再挖新坑把。");
        }
        else
        {
            switch (newProjectType)
            {
                case NewProjectType.应用程式:
                    zcode.NewProject(ZCodeProjectType.应用);
                    // The panel closes only after a project is created; the practice branch leaves
                    // it open.
                    CloseThis();
                    break;
                case NewProjectType.游戏软件:
                    zcode.NewProject(ZCodeProjectType.游戏);
                    CloseThis();
                    break;
                case NewProjectType.编写插件:
                    zcode.NewProject(ZCodeProjectType.插件);
                    CloseThis();
                    break;
                case NewProjectType.编写脚本:
                    zcode.NewProject(ZCodeProjectType.脚本);
                    CloseThis();
                    break;
                case NewProjectType.练习编程:
                    // With fewer than 30 action points nothing happens and no message is shown.
                    if (Timer.Instance.IsActionPointEnough(30))
                    {
                        Timer.Instance.ActionPointComsume(30);

                        // Hands Timer a callback and a label; the callback raises code skill by
                        // 15, costs 1 health and 2 happiness, then shows the result dialogue.
                        Timer.Instance.ActionPointComsumeLong(delegate {
                            Player.Instance.playerPropertise.GainCodeSkillAndTalk(15);
                            Player.Instance.playerPropertise.HealthLose(1);
                            Player.Instance.playerPropertise.HappinessLoseInfix(2);
                            DialogueManager.Instance.SayWordAndEventOccur("先休息一会吧，要不然头发不保了。。。", "你经过刻苦练习，编程技巧获得了提高。");
                        }, "练习中");
                    }
                    break;
            }
            
        }
        
	}

	public void CloseThis()
	{
        // Needs a UIAnimation component on the same object; the scale-out runs over 0.2 as a
        // coroutine owned by this panel.
        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
	}

}
