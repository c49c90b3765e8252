/*
 * Loads the study content from XML settings into shared lists, builds required subjects and
 * elective courses with derived stat rewards, and drives each term's exams, failures and grade
 * point. The public lists are the state that every other method reads. 初始化 fills them through
 * LoadSubject, LoadCourse and LoadThesises, NextSemester swaps in the current year's subjects and
 * banks passed electives, and ExamBeggin scores the term before DetermineThisSemesterExamRank
 * records it. Thesis work runs through selectedThesis, and SaveDate and LoadGame write and restore
 * the lists in one binary file whose readable types a binder restricts.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


public class SubjectManager : MonoBehaviour
{
    #region BianLiang
    /// <summary>
    /// Shared singleton reference; Awake assigns it only from the first instance, so every caller
    /// works on that instance's lists.
    /// </summary>
    public static SubjectManager Instance;

    #region 挂科数
    /// <summary>
    /// OpenSelectCourseSystem and CloseSelectCourseSystem toggle this panel, and nothing in the
    /// code assigns it, so it has to be set in the Inspector.
    /// </summary>
    [SerializeField]
    private MyComputerPanel mycomputerPanel;

    //挂科数
    public const int 最大挂科数 = 3;
    #endregion

    /// <summary>
    /// Set by DetermineThisSemesterExamRank; GetExamResultText and GetVocationResultText read it,
    /// so an exam has to have been ranked before either is called.
    /// </summary>
    public ExamResult LastExamResult;

    public SelectedThesis selectedThesis;//选择的论文
    #region 列表
    //所有课列表
    [HideInInspector]
    public List<Subject> SubjectList = new List<Subject>();

    //每学期的课列表
    [HideInInspector]
    public List<Subject> SemesterSubjectList = new List<Subject>();

    //所有可选课列表
    [HideInInspector]
    public List<Course> AllCourseList = new List<Course>();

    //通过的自选课列表
    [HideInInspector]
    public List<Course> PassCourseList = new List<Course>();

    //每学期选择的课
    [HideInInspector]
    public List<Course> SelectCourseThisSemester = new List<Course>();

    //论文列表
    [HideInInspector]
    public List<Thesis> ThesisList = new List<Thesis>();

    /// <summary>
    /// Only carried as saved state here: SaveDate writes it and LoadGame restores it.
    /// </summary>
    [HideInInspector]
    public List<Subject> FinishSubjectList = new List<Subject>();

    /// <summary>
    /// Its count alone decides CheckGameIsOver.
    /// </summary>
    [HideInInspector]
    public List<Subject> SubjectThatNoPass = new List<Subject>();

    /// <summary>
    /// Every ranked term is appended here by DetermineThisSemesterExamRank, and the whole history
    /// is saved and restored with the other lists.
    /// </summary>
    public List<ExamResult> ExamResultList = new List<ExamResult>();

    //所有学院的节点
    [HideInInspector]
    public List<Academy> AcademyList = new List<Academy>();

    //第一教学楼比较特殊，挂载了TeachingBuilding脚本
    [HideInInspector]
    public TeachingBuilding TheFirstTeachingBuilding = new TeachingBuilding();
    #endregion
    #endregion

    #region start函数，重写事件

    void Awake()
    {
        // A duplicate manager keeps running but is not reachable through Instance, because the
        // first assignment is never overwritten.
        if (Instance == null)
        {
            Instance = this;
        }
    }




    void Start()
    {

        // Start runs after every Awake in the scene, so singletons assigned in Awake already exist
        // here; from then on each school-year start reopens the course selection panel.
        GameManager.Instance.SchoolYearBegginEvent += OpenSelectCourseSystem;
    }

    #endregion

    #region 各个属性值随难度变化的曲线的相关函数

    /// <summary>
    /// Reward growth curve: difficulty raised to 1.8 and truncated, so 1 gives 1, 2 gives 3, 3
    /// gives 7 and 4 gives 12. Difficulty 0 gives 0, which the divisions in LoadSubject and
    /// LoadCourse cannot take, so setting difficulties must be at least 1.
    /// </summary>
    int CaculateValue(int difficulty)
    {
        return (int)Mathf.Pow(difficulty, 1.8f);
    }
    #endregion

    #region 加载游戏的相关数据

    /// <summary>
    /// 加载论文数据
    /// </summary>
    void LoadThesises()
    {
        // The thesis setting comes from a Resources TextAsset; if loading fails the exception is
        // only logged, and xmlDoc stays empty for the node lookups below.
        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            TextAsset xml = Resources.Load("XmlSetting/ThesisesSetting") as TextAsset;
            XmlReader xmlRead = XmlReader.Create(new StringReader(xml.text));
            xmlDoc.Load(xmlRead);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }

        #region 原先
        // Thesis elements are searched at any depth below whatever node LoadMainCharacterNode
        // returns.
        XmlNode mainCharaterNode = InteractiveManager.Instance.LoadMainCharacterNode(xmlDoc);

        XmlNodeList ThesisInfoList = mainCharaterNode.SelectNodes("descendant::Thesis");

        //遍历设置的论文
        foreach (XmlNode ThesisInfo in ThesisInfoList)
        {
            // Each Thesis needs Title, Abstract and KeyWords children; if one is missing,
            // SelectSingleNode returns null and reading InnerText throws.
            string CurrentTitle = ThesisInfo.SelectSingleNode("./Title").InnerText;
            string CurrentAbstract = ThesisInfo.SelectSingleNode("./Abstract").InnerText;
            string CurrentKeyWords = ThesisInfo.SelectSingleNode("./KeyWords").InnerText;
            Thesis NewThesis = new Thesis(CurrentTitle, CurrentAbstract, CurrentKeyWords);
            ThesisList.Add(NewThesis);
        }
        #endregion
    }

    /// <summary>
    /// 加载课程数据
    /// </summary>
    void LoadSubject()
    {
        // Every Subject element becomes one SubjectList entry. Semester, Credit, Difficulty,
        // SubjectType and FinishWord children are required, and the numeric ones go through
        // int.Parse, which throws on non-numeric text.
        XmlDocument xmlDoc = InteractiveManager.Instance.LoadXml("SubjectSetting");
        XmlNode mainCharaterNode = InteractiveManager.Instance.LoadMainCharacterNode(xmlDoc);
        XmlNodeList subjectInfoList = mainCharaterNode.SelectNodes("descendant::Subject");
        string CurrentsubjectName;
        int CurrentSubjectSemester;
        int CurrentSubjectCredit;
        string CurrentSubjectDifficulty;
        string CurrentSubjectType;

        XmlNodeList DenpendProperty;

        foreach (XmlNode subject in subjectInfoList)
        {
            XmlElement element = (XmlElement)subject;
            CurrentsubjectName = element.GetAttribute("Name");
            CurrentSubjectSemester = int.Parse(subject.SelectSingleNode($"descendant::Semester").InnerText);
            CurrentSubjectCredit = int.Parse(subject.SelectSingleNode($"descendant::Credit").InnerText);
            CurrentSubjectDifficulty = subject.SelectSingleNode($"descendant::Difficulty").InnerText;
            CurrentSubjectType = subject.SelectSingleNode($"descendant::SubjectType").InnerText;
            DenpendProperty = subject.SelectNodes($"descendant::DenpendProperty");

            List<PropertiseAndValue> LongTermDependProperty = new List<PropertiseAndValue>();
            foreach (XmlNode denpend in DenpendProperty)
            {
                XmlElement CurrentDenpend = (XmlElement)denpend;
                // The type attribute picks the reward multiplier: Only 100, Main 75, Subsidiary
                // 25. A DenpendProperty with any other type adds nothing.
                switch (CurrentDenpend.GetAttribute("type"))
                {
                    case "Only":
                        PropertiseAndValue value = new PropertiseAndValue();
                        value.propertyName = (角色属性名)Enum.Parse(typeof(角色属性名), denpend.SelectSingleNode("descendant::角色属性名").InnerText);
                        value.rewardType = RewardType.Once;
                        // The one-off reward is CaculateValue(difficulty) times the multiplier, so
                        // difficulty 3 gives 7*100 = 700 here, and 525 and 175 in the Main and
                        // Subsidiary cases. The 编程 stat instead grows linearly, difficulty*100,
                        // which is 300 at difficulty 3.
                        value.value = CaculateValue(int.Parse(CurrentSubjectDifficulty)) * 100;
                        if (value.propertyName.Equals(角色属性名.编程))
                        {
                            value.value = int.Parse(CurrentSubjectDifficulty) * 100;
                        }
                        LongTermDependProperty.Add(value);
                        break;
                    case "Main":
                        PropertiseAndValue mainValue = new PropertiseAndValue();
                        mainValue.propertyName = (角色属性名)Enum.Parse(typeof(角色属性名), denpend.SelectSingleNode("descendant::角色属性名").InnerText);
                        mainValue.rewardType = RewardType.Once;
                        mainValue.value = CaculateValue(int.Parse(CurrentSubjectDifficulty)) * 75;
                        if (mainValue.propertyName.Equals(角色属性名.编程))
                        {
                            mainValue.value = int.Parse(CurrentSubjectDifficulty) * 100;
                        }
                        LongTermDependProperty.Add(mainValue);
                        break;
                    case "Subsidiary":
                        PropertiseAndValue subsidiaryValue = new PropertiseAndValue();
                        subsidiaryValue.propertyName = (角色属性名)Enum.Parse(typeof(角色属性名), denpend.SelectSingleNode("descendant::角色属性名").InnerText);
                        subsidiaryValue.rewardType = RewardType.Once;
                        subsidiaryValue.value = CaculateValue(int.Parse(CurrentSubjectDifficulty)) * 25;
                        if (subsidiaryValue.propertyName.Equals(角色属性名.编程))
                        {
                            subsidiaryValue.value = int.Parse(CurrentSubjectDifficulty) * 100;
                        }
                        LongTermDependProperty.Add(subsidiaryValue);
                        break;
                }

            }

            // Daily reward per stat. The one-off value is CaculateValue times the multiplier, so
            // dividing by CaculateValue cancels exactly and leaves difficulty*multiplier/25/2 in
            // integer division. At difficulty 3 that gives Only 6, Main 4 and Subsidiary 1. The
            // floor of 1 matters at difficulty 1, where Subsidiary would come out as 0. For 编程 the
            // value is a tenth of its one-off reward instead: 300/10 = 30.
            List<PropertiseAndValue> EveryDaysValue = new List<PropertiseAndValue>();
            foreach (PropertiseAndValue ps in LongTermDependProperty)
            {
                PropertiseAndValue value = new PropertiseAndValue();
                value.propertyName = ps.propertyName;
                value.rewardType = RewardType.EveryDays;
                value.value = Mathf.Max(1, int.Parse(CurrentSubjectDifficulty) * ps.value / CaculateValue(int.Parse(CurrentSubjectDifficulty)) / 25 / 2);
                if (value.propertyName.Equals(角色属性名.编程))
                {
                    value.value = ps.value / 10;
                }
                EveryDaysValue.Add(value);
            }

            // Second one-off list: multiplier/25 (4, 3 or 1) times difficulty*100, then halved and
            // quartered. At difficulty 3 this gives Only 150, Main 112 and Subsidiary 37. 编程
            // entries are computed but left out of the list.
            List<PropertiseAndValue> OnceValueWhenFail = new List<PropertiseAndValue>();
            foreach (PropertiseAndValue ps in LongTermDependProperty)
            {
                PropertiseAndValue value = new PropertiseAndValue();
                value.propertyName = ps.propertyName;
                value.rewardType = RewardType.Once;
                value.value = ps.value / CaculateValue(int.Parse(CurrentSubjectDifficulty)) / 25 * int.Parse(CurrentSubjectDifficulty) * 100 / 2 / 4;
                if (!value.propertyName.Equals(角色属性名.编程))
                {
                    OnceValueWhenFail.Add(value);
                }
            }

            string FinishWords = subject.SelectSingleNode("descendant::FinishWord").InnerText;
            Subject NewSubject = new Subject(CurrentsubjectName, (SubjectType)Enum.Parse(typeof(SubjectType), CurrentSubjectType),
               CurrentSubjectCredit, CurrentSubjectSemester,
               int.Parse(CurrentSubjectDifficulty), LongTermDependProperty,
               EveryDaysValue, FinishWords, OnceValueWhenFail);
            SubjectList.Add(NewSubject);
            // Right after loading, only first-semester subjects are active; NextSemester rebuilds
            // this list for later years.
            if (NewSubject.GetSemester == 1)
            {
                SemesterSubjectList.Add(NewSubject);
            }
        }
    }
    /// <summary>
    /// 加载选修课数据
    /// </summary>
    void LoadCourse()
    {
        // Elective courses use the same reward scheme as LoadSubject. They are grouped under
        // Courses elements, and each group's Trees attribute is passed into every course inside
        // it.
        XmlDocument xmlDoc = InteractiveManager.Instance.LoadXml("NewCourseSetting");
        XmlNode mainCharaterNode = InteractiveManager.Instance.LoadMainCharacterNode(xmlDoc);
        XmlNodeList Courses = mainCharaterNode.SelectNodes("descendant::Courses");
        foreach (XmlNode courses in Courses)
        {
            string CurrentTrees = ((XmlElement)courses).GetAttribute("Trees");
            XmlNodeList CoursesList = courses.SelectNodes("descendant::Course");
            foreach (XmlNode Course in CoursesList)
            {
                // Level is a required integer attribute; SortingCourseByLevel orders courses by
                // it.
                int CurrentLevel = int.Parse(((XmlElement)Course).GetAttribute("Level"));
                XmlNode CurrentIsPass = Course.SelectSingleNode("descendant::IsPass");
                bool NewIsPass = false;
                // Only the exact texts Yes and No are matched; any other text leaves the course
                // marked not passed.
                switch (CurrentIsPass.InnerText)
                {
                    case "No":
                        NewIsPass = false;
                        break;
                    case "Yes":
                        NewIsPass = true;
                        break;
                }

                // Every course receives this list empty; nothing here adds to it.
                List<string> ParenSubject = new List<string>();


                string CurrentCourseName;
                int CurrentSubjectSemester;
                int CurrentSubjectCredit;
                string CurrentSubjectDifficulty;
                string CurrentSubjectType;

                XmlNodeList DenpendProperty;

                XmlElement element = (XmlElement)Course;
                CurrentCourseName = element.GetAttribute("Name");
                // Every elective is given semester 1, whatever the file says.
                CurrentSubjectSemester = 1;
                CurrentSubjectCredit = int.Parse(Course.SelectSingleNode($"descendant::Credit").InnerText);
                CurrentSubjectDifficulty = Course.SelectSingleNode($"descendant::Difficulty").InnerText;
                Difficulty CurrentDifficulty = (Difficulty)Enum.Parse(typeof(Difficulty), CurrentSubjectDifficulty);
                CurrentSubjectType = Course.SelectSingleNode($"descendant::SubjectType").InnerText;
                DenpendProperty = Course.SelectNodes($"descendant::DenpendProperty");

                List<PropertiseAndValue> LongTermDependProperty = new List<PropertiseAndValue>();
                foreach (XmlNode denpend in DenpendProperty)
                {
                    XmlElement CurrentDenpend = (XmlElement)denpend;
                    switch (CurrentDenpend.GetAttribute("type"))
                    {
                        case "Only":
                            PropertiseAndValue value = new PropertiseAndValue();
                            value.propertyName = (角色属性名)Enum.Parse(typeof(角色属性名), denpend.SelectSingleNode("descendant::角色属性名").InnerText);
                            value.rewardType = RewardType.Once;
                            value.value = CaculateValue(int.Parse(CurrentSubjectDifficulty)) * 100;
                            if (value.propertyName.Equals(角色属性名.编程))
                            {
                                // Elective 编程 rewards scale as (difficulty-1)*75, so difficulty 1
                                // gives 0 and difficulty 3 gives 150. The daily value below then
                                // becomes 150/10 = 15.
                                value.value = (int.Parse(CurrentSubjectDifficulty) - 1) * 75;
                            }

                            LongTermDependProperty.Add(value);
                            break;
                        case "Main":
                            PropertiseAndValue mainValue = new PropertiseAndValue();
                            mainValue.propertyName = (角色属性名)Enum.Parse(typeof(角色属性名), denpend.SelectSingleNode("descendant::角色属性名").InnerText);
                            mainValue.rewardType = RewardType.Once;
                            mainValue.value = CaculateValue(int.Parse(CurrentSubjectDifficulty)) * 75;
                            if (mainValue.propertyName.Equals(角色属性名.编程))
                            {
                                mainValue.value = (int.Parse(CurrentSubjectDifficulty) - 1) * 75;
                            }
                            LongTermDependProperty.Add(mainValue);
                            break;
                        case "Subsidiary":
                            PropertiseAndValue subsidiaryValue = new PropertiseAndValue();
                            subsidiaryValue.propertyName = (角色属性名)Enum.Parse(typeof(角色属性名), denpend.SelectSingleNode("descendant::角色属性名").InnerText);
                            subsidiaryValue.rewardType = RewardType.Once;
                            subsidiaryValue.value = CaculateValue(int.Parse(CurrentSubjectDifficulty)) * 25;
                            if (subsidiaryValue.propertyName.Equals(角色属性名.编程))
                            {
                                subsidiaryValue.value = (int.Parse(CurrentSubjectDifficulty) - 1) * 75;
                            }

                            LongTermDependProperty.Add(subsidiaryValue);
                            break;
                    }

                }

                List<PropertiseAndValue> EveryDaysValue = new List<PropertiseAndValue>();
                foreach (PropertiseAndValue ps in LongTermDependProperty)
                {
                    PropertiseAndValue value = new PropertiseAndValue();
                    value.propertyName = ps.propertyName;
                    value.rewardType = RewardType.EveryDays;
                    value.value = Mathf.Max(1, int.Parse(CurrentSubjectDifficulty) * ps.value / CaculateValue(int.Parse(CurrentSubjectDifficulty)) / 25 / 2);

                    if (value.propertyName.Equals(角色属性名.编程))
                    {
                        value.value = ps.value / 10;
                    }

                    EveryDaysValue.Add(value);
                }

                List<PropertiseAndValue> OnceValueWhenFail = new List<PropertiseAndValue>();
                foreach (PropertiseAndValue ps in LongTermDependProperty)
                {
                    PropertiseAndValue value = new PropertiseAndValue();
                    value.propertyName = ps.propertyName;
                    value.rewardType = RewardType.Once;
                    value.value = ps.value / CaculateValue(int.Parse(CurrentSubjectDifficulty)) / 25 * int.Parse(CurrentSubjectDifficulty) * 100 / 2 / 4;
                    if (!value.propertyName.Equals(角色属性名.编程))
                    {
                        OnceValueWhenFail.Add(value);
                    }

                }

                string FinishWords = Course.SelectSingleNode("descendant::FinishWord").InnerText;

                // global:: is required because, inside this loop, the name Course refers to the
                // XmlNode loop variable rather than the type; Academy below is qualified for the
                // same reason.
                global::Course NewCourse = new global::Course(CurrentCourseName, (SubjectType)Enum.Parse(typeof(SubjectType), CurrentSubjectType),
                   CurrentSubjectCredit, CurrentSubjectSemester,
                   int.Parse(CurrentSubjectDifficulty), LongTermDependProperty,
                   EveryDaysValue, FinishWords, OnceValueWhenFail, CurrentLevel, NewIsPass, ParenSubject, CurrentTrees);
                AllCourseList.Add(NewCourse);
            }
        }
    }



    /// <summary>
    /// 加载学院和课程数据
    /// </summary>
    void LoadAcademyAndLesson()
    {
        // The file is read by a relative path under Assets rather than through Resources, so it
        // resolves against the process working directory. A failed load is logged and leaves no
        // Academy nodes to read.
        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            xmlDoc.Load("Assets/Resources/XmlSetting/AcademySetting.xml");
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

        // Each Academy element at any depth becomes one Academy. It is added to AcademyList before
        // its lessons are read, so the list keeps document order.
        XmlNodeList AllAcademyList = xmlDoc.SelectNodes("//Academy");
        foreach (XmlNode Academy in AllAcademyList)
        {
            string CurrentAcademyName = ((XmlElement)Academy).GetAttribute("name");
            global::Academy NewAcademy = new global::Academy();
            NewAcademy.AcademyName = CurrentAcademyName;
            AcademyList.Add(NewAcademy);

            XmlNodeList AllLessonList = Academy.SelectNodes("descendant::lesson");
            foreach (XmlNode lesson in AllLessonList)
            {
                // A condition attribute of "1" makes a one-skill lesson, which also needs
                // SkillType and RequireValue children. Any other value, including a missing
                // attribute (GetAttribute returns an empty string), gives a lesson with no
                // condition. Every lesson needs a LessonCondition child, because otherwise the
                // cast gives null and GetAttribute throws.
                if (((XmlElement)lesson.SelectSingleNode("descendant::LessonCondition")).GetAttribute("condition") == "1")
                {
                    string LessonName = lesson.SelectSingleNode("descendant::lessonName").InnerText;
                    LessonCondition lessonCondition = LessonCondition.OneSkill;
                    string SKillNeedString = lesson.SelectSingleNode("descendant::SkillType").InnerText;
                    SkillType SkillNeeded = (SkillType)Enum.Parse(typeof(SkillType), SKillNeedString);
                    int RequireSkillValue = int.Parse(lesson.SelectSingleNode("descendant::RequireValue").InnerText);
                    int priority = int.Parse(lesson.SelectSingleNode("descendant::priority").InnerText);
                    Lessons lessons = new Lessons()
                    {
                        LessonName = LessonName,
                        lessonCondition = lessonCondition,
                        SkiilNeeded = SkillNeeded,
                        SkillValue = RequireSkillValue,
                        priority = priority
                    };
                    NewAcademy.LessonsList.Add(lessons);
                }
                else
                {
                    string LessonName = lesson.SelectSingleNode("descendant::lessonName").InnerText;
                    LessonCondition lessonCondition = LessonCondition.NoCondition;
                    int priority = int.Parse(lesson.SelectSingleNode("descendant::priority").InnerText);
                    Lessons lessons = new Lessons()
                    {
                        LessonName = LessonName,
                        lessonCondition = lessonCondition,
                        priority = priority
                    };
                    NewAcademy.LessonsList.Add(lessons);
                }
            }
        }
    }
    #endregion
    #region 处理游戏的业务逻辑

    /// <summary>
    /// Credit-weighted mean score of subjects whose semester is below the current school year, so
    /// the running year is not counted. For example, scores 80 and 90 with credits 3 and 2 give
    /// (240+180)/5 = 84. Electives are not included, and with no earlier subjects the result is 0,
    /// which avoids dividing by zero.
    /// </summary>
    public float CaculateTotalGradePoint()
    {
        int CurrentSchoolYear = (int)GameManager.Instance.CurrentSchoolYear;
        int SubjectCount = 0;
        int SubjectCreditSum = 0;
        int SubjectProductSum = 0;
        foreach (Subject subject in SubjectList)
        {
            if (subject.GetSemester < CurrentSchoolYear)
            {
                SubjectCount += 1;
                SubjectCreditSum += subject.GetCredit;
                SubjectProductSum += subject.GetScore * subject.GetCredit;
            }
        }

        if (SubjectCreditSum > 0)
        {
            // Casting the sum to float before dividing keeps the fraction.
            return (float)SubjectProductSum / SubjectCreditSum;
        }
        else
        {
            return 0;
        }
    }
    //进入新的学期，SubjectList先清空，再判断学期添加
    /*这一部分处理每次更新今天(或者下一学期必修课列表)时的进程*/
    public void NextSemester()
    {
        // The term's required list is rebuilt by matching each subject's semester to whatever
        // CurrentSchoolYear holds at the time of the call.
        SemesterSubjectList.Clear();

        foreach (Subject subject in SubjectList)
        {
            if (subject.GetSemester == (int)GameManager.Instance.CurrentSchoolYear)
            {
                SemesterSubjectList.Add(subject);
                Debug.Log(subject.GetSubjectName);
            }
        }

        // Selected electives flagged as passed are copied into PassCourseList before the selection
        // is cleared; clearing first would lose them. Courses not flagged as passed are simply
        // dropped.
        foreach (Course course in SelectCourseThisSemester)
        {
            if (course.GetIsPass)
            {
                PassCourseList.Add(course);

            }
        }
        SelectCourseThisSemester.Clear();
    }
    /// <summary>
    /// Linear search that returns the first course with exactly this name. When none matches it
    /// logs an error and returns null, so callers must check the result.
    /// </summary>
    public Course GetCourseByName(string CourseName)
    {
        foreach (Course course in AllCourseList)
        {
            if (course.GetSubjectName == CourseName)
            {

                return course;
            }

        }
        Debug.LogError("没有这门课");
        return null;
    }

    /// <summary>
    /// Same exact-name match, but only against electives already moved into PassCourseList.
    /// </summary>
    public bool IsContainsPassCourse(string CourseName)
    {
        foreach (Course course in PassCourseList)
        {
            if (course.GetSubjectName == CourseName)
            {
                return true;
            }
        }
        return false;
    }
    public void OpenSelectCourseSystem()
    {
        mycomputerPanel.SelectCourseSystemSetActive();
    }
    public void CloseSelectCourseSystem()
    {
        mycomputerPanel.SelectCourseSystemSetFalse();
    }
    //课程排序
    public List<Course> SortingCourseByLevel(List<Course> SortingList)
    {
        // Selection sort, highest level first. Each pass takes the first course holding the top
        // level, so equal levels keep their input order: levels 2, 5, 5, 1 come out as 5, 5, 2, 1.
        // Items are removed from the list passed in, which is empty afterwards. After 1000 picks
        // the loop stops, and any leftovers stay in that list and are not in the result.
        List<Course> ResultList = new List<Course>();
        int i = 0;
        while (SortingList.Count != 0)
        {

            if (i == 1000)
            {
                break;
            }

            Course currentCourse = SortingList[0];

            foreach (Course course in SortingList)
            {
                // The pick changes only on a strictly higher level, which is what keeps ties in
                // their original order.
                if (currentCourse.GetCourseLevel < course.GetCourseLevel)
                {
                    currentCourse = course;
                }
            }

            SortingList.Remove(currentCourse);

            ResultList.Add(currentCourse);
            i++;
            Debug.Log(i.ToString());
        }
        return ResultList;
    }


    /// <summary>
    /// 考试开始，计算所有考试成绩
    /// </summary>
    public void ExamBeggin()
    {
        // Every active subject and selected elective is examined before ranking, because
        // DetermineThisSemesterExamRank reads their GetScore afterwards.
        foreach (Subject subject in SemesterSubjectList)
        {
            subject.Exam();
        }

        foreach (Course course in SelectCourseThisSemester)
        {
            course.Exam();
        }
        DetermineThisSemesterExamRank();
    }

    public string GetExamResultText()
    {
        // Shows the scholarship twice, once as its own text and once cast to int.
        return "你的排名为：" + LastExamResult.GradeRanking.ToString() + '\n' + "你获得的奖学金：" + LastExamResult.scholarship.ToString() + "=" + ((int)(LastExamResult.scholarship)).ToString();

    }

    public string GetVocationResultText()
    {
        // The line chosen by IsGetSholarsip is followed by the messages stacked in MessageManager.
        if (LastExamResult.IsGetSholarsip)
        {
            return "你这次考试的成绩不错，获得了校奖学金！！你因此过了一个开心的假期。" + '\n' + MessageManager.Instance.GetStackMessageStr();
        }
        else
        {
            return "你这次考试的成绩一般，没有获得奖学金。假期到了，是时候回家好好休息了。" + '\n' + MessageManager.Instance.GetStackMessageStr();
        }
    }
    //检测游戏是否结束，挂科数达到上限
    public bool CheckGameIsOver()
    {
        if (SubjectThatNoPass.Count > 最大挂科数)
        {
            return true;
        }
        return false;
    }

    /*this func used to Determine the Rank In Games*/
    public void DetermineThisSemesterExamRank()
    {
        //计算所有课的平均分
        int SubjectCount = SemesterSubjectList.Count + SelectCourseThisSemester.Count;
        // Plain mean over required subjects and selected electives, not weighted by credit, using
        // integer division: scores 85, 70 and 90 give 245/3 = 81. With no subjects the score is 0
        // rather than a division by zero.
        int AllSubjectScore = 0;
        foreach (Subject subject in SemesterSubjectList)
        {
            AllSubjectScore += subject.GetScore;
        }

        foreach (Course course in SelectCourseThisSemester)
        {
            AllSubjectScore += course.GetScore;
        }

        int currentScore = SubjectCount > 0 ? AllSubjectScore / SubjectCount : 0;
        // The result is tagged with the current school year and its scholarship is decided. It
        // then becomes LastExamResult and is appended to the history.
        ExamResult NewExamResult = new ExamResult(currentScore, GameManager.Instance.CurrentSchoolYear);
        NewExamResult.DetermineScholarship();
        LastExamResult = NewExamResult;
        ExamResultList.Add(NewExamResult);
    }


/*这一部分计算和本学期应做的课程和挂科情况有关的函数*/
    public int GetCurrentNotPassSubject()
    {
        // Counts required subjects and selected electives whose mastery is below 60; a mastery of
        // exactly 60 is not counted.
        int count = 0;
        foreach (Subject subject in SemesterSubjectList)
        {

            if (subject.GetMasteryLevel < 60f)
            {
                count += 1;
            }
        }


        foreach (Course course in SelectCourseThisSemester)
        {
            if (course.GetMasteryLevel < 60f)
            {
                count += 1;
            }
        }
        return count;
    }

    public bool GetHadLearnLessonToday()
    {
        return TheFirstTeachingBuilding.HadLearnedLessonToday;
    }

    //确定论文
    public void DetermineThesis(Thesis thesis)
    {
        // Any thesis already in progress is replaced by a new SelectedThesis wrapping the chosen
        // one.
        selectedThesis = new SelectedThesis(thesis);
    }

    //执行论文的各项行动
    public void DoThesisAction(List<ThesisAction> ActionList)
    {
        // For each action, the arrangement call runs before the efficiency getters are read, so
        // whatever it changes counts for that same action. Points are base times (1 + addition),
        // truncated: base 10 with addition 0.25 gives 12. Totals for each kind are summed over the
        // whole list and pushed as messages only when positive, in the order collection, analysis,
        // induction. selectedThesis has to be set first, which DetermineThesis or LoadGame does.
        int InductionScore = 0;
        int CollectInfoScore = 0;
        int AnalysisScore = 0;
        foreach (ThesisAction action in ActionList)
        {
            switch (action)
            {
                case ThesisAction.归纳总结:
                    selectedThesis.InductionArrangment();
                    InductionScore += (int)(selectedThesis.GetBaseInductionEfficiency * (1f + selectedThesis.GetInductionAddition));
                    break;
                case ThesisAction.收集资料:
                    selectedThesis.CollectInfoArrangment();
                    CollectInfoScore += (int)(selectedThesis.GetBaseCollectInfoEfficiency * (1f + selectedThesis.GetCollectInfoAddition));
                    break;
                case ThesisAction.整理分析:
                    selectedThesis.AnalysisArrangment();
                    AnalysisScore += (int)(selectedThesis.GetBaseAnalysisEfficiency * (1f + selectedThesis.GetAnalysisAddition));
                    break;
                default:
                    Debug.LogError("SomethingWrong");
                    break;
            }
        }

        if (CollectInfoScore > 0)
        {
            MessageManager.Instance.PushMessageInStack("增加了" + CollectInfoScore.ToString() + "Pt的资料分");
        }
        if (AnalysisScore > 0)
        {
            MessageManager.Instance.PushMessageInStack("增加了" + AnalysisScore.ToString() + "Pt的分析分");
        }
        if (InductionScore > 0)
        {
            MessageManager.Instance.PushMessageInStack("增加了" + InductionScore.ToString() + "Pt的归纳分");
        }
    }

    /// <summary>
    /// Loads required subjects, then electives, then theses, and only then opens the selection
    /// panel.
    /// </summary>
    public void 初始化()
    {
        LoadSubject();
        LoadCourse();
        LoadThesises();
        OpenSelectCourseSystem();
    }

    //保存数据
    public void SaveDate()
    {
        // The saver holds references to the live lists, not copies. File.Create replaces any
        // earlier subject.save in the persistent data path.
        SubjectManagerSaver saver = new SubjectManagerSaver();
        saver.AllCourseList = AllCourseList;
        saver.SubjectList = SubjectList;
        saver.FinishSubjectList = FinishSubjectList;
        saver.PassCourseList = PassCourseList;
        saver.SemesterSubjectList = SemesterSubjectList;
        saver.ThesisList = ThesisList;
        saver.SubjectThatNoPass = SubjectThatNoPass;
        saver.SelectCourseThisSemester = SelectCourseThisSemester;
        saver.selectedThesis = selectedThesis;
        saver.ExamResultList = ExamResultList;
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/subject.save");
        formatter.Serialize(file, saver);
        file.Close();
    }

    //读取数据
    public void LoadGame()
    {
        // Without a save file nothing happens, and the current lists stay as they are.
        if (File.Exists(Application.persistentDataPath + "/subject.save"))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder limits which types the stream may create. A refused type makes
            // Deserialize throw SerializationException, which reaches the caller before any list
            // has been replaced.
            formatter.Binder = new SaveDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/subject.save", FileMode.Open);
            SubjectManagerSaver saver = (SubjectManagerSaver)formatter.Deserialize(file);
            file.Close();
            // Each field is replaced wholesale by the saved object.
            AllCourseList = saver.AllCourseList;
            SubjectList = saver.SubjectList;
            FinishSubjectList = saver.FinishSubjectList;
            PassCourseList = saver.PassCourseList;
            SemesterSubjectList = saver.SemesterSubjectList;
            ThesisList = saver.ThesisList;
            SubjectThatNoPass = saver.SubjectThatNoPass;
            SelectCourseThisSemester = saver.SelectCourseThisSemester;
            ExamResultList = saver.ExamResultList;
            selectedThesis = saver.selectedThesis;
        }
    }

    //存档只允许还原游戏自身的类型和基础集合类型
    private sealed class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the type name recorded in the stream together with its assembly. It refuses the
        /// type when it can't be resolved or IsAllowed rejects it, so reading stops at the first
        /// refused type.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("存档中包含不允许的类型：" + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            // Arrays are judged by their element type. Generics are judged by every type argument
            // and then by their open definition: List<Subject> passes because Subject is in this
            // assembly and List<> is in System.Collections.Generic of the core library.
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            // Any type from the assembly containing SubjectManager is accepted.
            if (type.Assembly == typeof(SubjectManager).Assembly)
            {
                return true;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Nullable<>))
            {
                return true;
            }
            // Apart from the cases above, only types in the core library's
            // System.Collections.Generic namespace pass; all others are refused.
            return type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic";
        }
    }
    #endregion
}
