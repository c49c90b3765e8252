// The host example's builder of the world scene's desk: the desk panel, its computer and apps, the books and thesis panels.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the desk under the canvas and hands its parts to ui and game, so World must have set
    /// both before this runs. The computer panel receives the course selection, the thesis prefab
    /// and four apps in the order shop, email, LoL launcher, library. After that come the ZCode
    /// pages, the books and thesis panels, and the exchange key panel.
    /// </summary>
    static partial void Desk()
    {
        MyTablePanel table = Part<MyTablePanel>(ui.transform, "MyTablePanel");
        ui.MyTablePanel = table.gameObject;
        game.myTable = table;
        MyComputerPanel computer = Part<MyComputerPanel>(table.transform, "MyComputerPanel");
        CourseSelection(computer);
        computer.XuanLunWenPanelPrefabs = ThesisSelection();
        computer.AppPrefabs.Add(Shop());
        computer.AppPrefabs.Add(Email());
        // The launcher prefab gets its rank display child before its object joins the app list.
        LOLLancher lol = Prefab<LOLLancher>("LOLLancher");
        Part<LoLRankDisplay>(lol.transform, "LoLRankDisplay");
        computer.AppPrefabs.Add(lol.gameObject);
        computer.AppPrefabs.Add(Prefab<LibrarySystem>("LibrarySystem").gameObject);
        // The table keeps only the ZCode GameObject, while the Zcode component itself stays under
        // the computer panel.
        table.ZCode = ZCode(computer).gameObject;
        Books();
        Thesis();
        // The UIAnimation is added before ExchangeKeySystem, because Part adds extras first. The
        // panel is read back through it and starts hidden.
        UIAnimation exchange = Part<ExchangeKeySystem>(ui.transform, "ExchangeKeyPanel", typeof(UIAnimation)).GetComponent<UIAnimation>();
        exchange.gameObject.SetActive(false);
        ui.ExchangeKeyPanel = exchange;
    }

    // The course selection window (hidden until the computer opens it) and its rows.
    static void CourseSelection(MyComputerPanel computer)
    {
        // The window lives under the computer panel and starts inactive. Its row prefabs, the
        // display with two property boxes and MySelectCourse, are separate prefab objects.
        SelcectCourseSystem select = Part<SelcectCourseSystem>(computer.transform, "SelcectCourseSystem");
        select.gameObject.SetActive(false);
        computer.selcectCourseSystem = select;
        select.selectCourseDisplay = Prefab<SelectCourseDisplay>("SelectCourseDisplay");
        select.selectCourseDisplay.BestPropertise = Boxes(select.selectCourseDisplay.transform);
        select.mySelectCourse = Prefab<MySelectCourse>("MySelectCourse");
        // The "Item" prefab is a bare object with one Button child, registered with Resources
        // under the same name.
        GameObject item = EngineHost.NewPrefab("Item");
        Part<Button>(item.transform, "Button");
        Resources.Register("Item", item);
    }

    // Year 4: the thesis topics, each with its detail and a confirm box.
    static XuanLunWenPanel ThesisSelection()
    {
        // The confirm box inside the detail panel is hidden, while the panel itself is returned as
        // a prefab for the computer to keep.
        XuanLunWenPanel panel = Prefab<XuanLunWenPanel>("XuanLunWenPanel");
        panel.ThesisButtonPrefabs = Prefab<ThesisButton>("ThesisButton");
        LunWenDetailPanel detail = Part<LunWenDetailPanel>(panel.transform, "LunWenDetailPanel");
        detail.DetermineThesisPanel = Part<UIAnimation>(detail.transform, "DetermineThesisPanel");
        detail.DetermineThesisPanel.gameObject.SetActive(false);
        return panel;
    }

    // 淘宝: categories of commodities and the detail box.
    static GameObject Shop()
    {
        TaoBaoPanel shop = Prefab<TaoBaoPanel>("TaoBaoPanel");
        CommodityBox box = Part<CommodityBox>(shop.transform, "CommodityBox");
        // The category title prefab is a plain object whose only part is a Text child.
        box.CatogeryTitlePrefabs = EngineHost.NewPrefab("CatogeryTitle");
        Part<Text>(box.CatogeryTitlePrefabs.transform, "Text");
        box.commodityContentPrefabs = Prefab<CommodityContent>("CommodityContent");
        box.commodityContentPrefabs.CommodityDisplayPrefabs = Prefab<CommodityDisplay>("CommodityDisplay");
        Part<DetailBox>(shop.transform, "DetailBox");
        return shop.gameObject;
    }

    static GameObject Email()
    {
        EmailPanel email = Prefab<EmailPanel>("EmailPanel");
        // The Button is added to the same object before EmailButton, so the prefab that EmailPanel
        // keeps already holds both.
        GameObject button = EngineHost.NewPrefab("EmailButton");
        button.AddComponent<Button>();
        email.EmailButtonPrefabs = button.AddComponent<EmailButton>();
        return email.gameObject;
    }

    // 小胡's ZCode on the computer: the new-project page over the project list and the project pages.
    static Zcode ZCode(MyComputerPanel computer)
    {
        Zcode zcode = Part<Zcode>(computer.transform, "ZCode");
        zcode.SingleProjectPrefabs = Prefab<SingleProject>("SingleProject");
        Unpubnishment project = Part<Unpubnishment>(zcode.transform, "Unpubnishment");
        // A fresh list makes Process0 to Process3 its only entries, in that order.
        project.ProcessImageList = new List<Image>();
        for (int i = 0; i < 4; i++)
        {
            project.ProcessImageList.Add(Part<Image>(project.transform, "Process" + i));
        }
        // The per-action costs of an unpublished project and the debug values of a published one
        // are set here explicitly.
        project.EachProgramActionConsum = 20;
        project.EachDesignHealthLose = 1;
        project.EachDesignHappinessLose = 2;
        project.EachCodeHealthLose = 2;
        project.EachCodeHappinessLose = 2;
        Afterpubnishment published = Part<Afterpubnishment>(zcode.transform, "Afterpubnishment");
        published.DebugActionPoint = 30;
        published.DebugHapinessLose = 2;
        published.DebughealthLose = 1;
        published.DebugSuccessRate = 0.5f;
        NewProjectPanel newProject = Part<NewProjectPanel>(zcode.transform, "NewProjectPanel");
        // Three thresholds rising 100, 300, 500 for the three project kinds named by the fields.
        newProject.插件最低编程需求 = 100;
        newProject.应用程序最低编程需求 = 300;
        newProject.游戏最低编程需求 = 500;
        return zcode;
    }

    // The books panel: today's study plan, this semester's courses and the transcript.
    static void Books()
    {
        // The books panel carries a UIAnimation and starts hidden. MyBooks fills its rows when the
        // panel is enabled.
        MyBooks books = Part<MyBooks>(ui.transform, "MyBookPanel", typeof(UIAnimation));
        books.gameObject.SetActive(false);
        ui.MyBookPanel = books.gameObject;
        books.ArrangeSubjectPrefabs = Prefab<ArrangeSubject>("ArrangeSubject");
        books.ArrangeSubjectPrefabs.DenpendPropertiseBox = Boxes(books.ArrangeSubjectPrefabs.transform);
        books.currentArrangeSubjects = Part<CurrentArrangeSubjects>(books.transform, "CurrentArrangeSubjects");
        // Six rows, Arranged0 to Arranged5, each pointing back to the list that holds it. Set
        // reaches the field by reflection whether or not it is public.
        for (int i = 0; i < 6; i++)
        {
            ArrangeSubjectDisplay row = Part<ArrangeSubjectDisplay>(books.currentArrangeSubjects.transform, "Arranged" + i);
            Set(row, "currentArrangeSubjects", books.currentArrangeSubjects);
            books.currentArrangeSubjects.ArrangeSubjectDisplayList.Add(row);
        }
        CurrentSemesterPage page = Part<CurrentSemesterPage>(books.transform, "CurrentSemesterPage");
        SubjectTable transcript = Part<SubjectTable>(books.transform, "SubjectTable");
        ThisSemesterSubjectTable semester = Part<ThisSemesterSubjectTable>(transcript.transform, "ThisSemesterSubjectTable");
        // Each pass adds one Subject0 to Subject2 object under the page and one under the semester
        // table. Both lists end with three entries in the same order.
        for (int i = 0; i < 3; i++)
        {
            page.SubjectDisplayList.Add(Part<SubjectDisplay>(page.transform, "Subject" + i));
            semester.ThisSemesterSubjectList.Add(Part<ThisSemesterSubject>(semester.transform, "Subject" + i, typeof(Text)));
        }
        for (int year = 1; year <= 4; year++)
        {
            YearGradeDisplay grades = Part<YearGradeDisplay>(transcript.transform, "Year" + year);
            // Casts 1 to 4 to SchoolYear, so each Year object names its year and has a single
            // Grade text.
            grades.Year = (SchoolYear)year;
            grades.TextList.Add(Part<Text>(grades.transform, "Grade"));
        }
    }

    // The thesis panel (year 4): the topic, the three steps and today's plan.
    static void Thesis()
    {
        // SetParent with false keeps the panel's local layout under the canvas. It starts inactive
        // until something opens it through ui.ThesisPanel.
        GameObject panel = new GameObject("ThesisPanel");
        panel.transform.SetParent(ui.transform, false);
        panel.SetActive(false);
        ui.ThesisPanel = panel;
        Part<ThesisInfo>(panel.transform, "ThesisInfo");
        foreach (ThesisAction action in new[] { ThesisAction.收集资料, ThesisAction.整理分析, ThesisAction.归纳总结 })
        {
            // Each ThesisProcess object is named by its action's ToString and told which action it
            // stands for.
            Part<ThesisProcess>(panel.transform, action.ToString()).thesisAction = action;
        }
        CurrentArrangeThesisAction plan = Part<CurrentArrangeThesisAction>(panel.transform, "CurrentArrangeThesisAction");
        for (int i = 0; i < 6; i++)
        {
            ArrangeThesisAction row = Part<ArrangeThesisAction>(plan.transform, "Arranged" + i);
            row.currentArrangeThesis = plan;
            plan.ArrangeThesisActionList.Add(row);
        }
    }

    // Two boxes, each showing one property in its text.
    static List<GameObject> Boxes(Transform parent)
    {
        // Returns the GameObjects of two Text children, Box0 and Box1, in that order.
        return new List<GameObject> { Part<Text>(parent, "Box0").gameObject, Part<Text>(parent, "Box1").gameObject };
    }
}
