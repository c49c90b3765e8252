// The host example's exam, thesis defence and graduation parts of the world scene.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The exam panel is built under the canvas and hidden, while the defence is a separate prefab
    /// kept on ui. Hide returns its argument, so creating, hiding and assigning each part happens
    /// in one expression.
    /// </summary>
    static partial void Exams()
    {
        // exam day (years 1-3): opened by InteractiveManager.OpenExamPanel
        ExamPanel exam = Part<ExamPanel>(ui.transform, "ExamPanel");
        exam.gameObject.SetActive(false);
        ui.ExamPanel = exam.gameObject;
        exam.Bg = Hide(Part<UIAnimation>(exam.transform, "Bg"));
        // The text box sits under Bg, so it shows only when Bg is shown.
        exam.TextBox = Part<VerticalLayoutGroup>(exam.Bg.transform, "TextBox").transform;
        exam.考试日Text = Part<UIAnimation>(exam.transform, "考试日Text");
        // Part adds no extras here, so the UIAnimation read back must come from the engine host's
        // registrations, such as the Graphic entry in Register. The text starts hidden with its
        // content already set.
        exam.考试中text = Hide(Part<Text>(exam.transform, "考试中text").GetComponent<UIAnimation>());
        exam.考试中text.GetComponent<Text>().text = "考试中……";
        exam.SingelTextPrefabs = Prefab<Text>("SingelText");
        exam.buttonPanel = Prefab<ButtonPanel>("ButtonPanel");
        // Three labelled buttons, Option1 to Option3, fill the button panel's list in order.
        for (int i = 0; i < 3; i++)
        {
            exam.buttonPanel.ButtonList.Add(LabelledButton(exam.buttonPanel.transform, "Option" + (i + 1)));
        }
        // The results prefab gets UIAnimation before ExamResultPanel and keeps a prefab for each
        // result row.
        GameObject results = EngineHost.NewPrefab("ExamResultPanel");
        results.AddComponent<UIAnimation>();
        exam.ExamResultPanel = results.AddComponent<ExamResultPanel>();
        exam.ExamResultPanel.ExamResultDisplayPrefabs = Prefab<ExamResultDisplay>("ExamResultDisplay");
        exam.NextYearButton = Part<Button>(exam.transform, "NextYearButton", typeof(UIAnimation));
        // These listeners are wired in code, so Commands' press can fire them through
        // onClick.Invoke.
        exam.NextYearButton.onClick.AddListener(game.NextSchoolYear);
        exam.GameOverPanel = Part<UIAnimation>(exam.transform, "GameOverPanel");
        Part<Button>(exam.GameOverPanel.transform, "ReturnButton").onClick.AddListener(game.GameLose);

        // thesis defence (year 4): a prefab opened under MessageManager, with the certificate and the ending inside
        ThesisDefense defense = Prefab<ThesisDefense>("ThesisDefensePanel");
        ui.ThesisDefensePanel = defense.gameObject;
        defense.TextPrefabs = Prefab<Text>("DefenseText");
        // Three option buttons are built for the defence's three questions, with text lines half a
        // second apart.
        defense.TextInterval = 0.5f;
        defense.QuestionTimes = 3;
        defense.thesisDefenseOptions = Prefab<ThesisDefenseOptions>("ThesisDefenseOptions");
        for (int i = 0; i < 3; i++)
        {
            defense.thesisDefenseOptions.ButtonList.Add(LabelledButton(defense.thesisDefenseOptions.transform, "Option" + (i + 1)));
        }
        defense.WhiteCover = Hide(Part<UIAnimation>(defense.transform, "WhiteCover"));
        defense.ClickContinue = Hide(Part<UIAnimation>(defense.transform, "ClickContinue"));
        // Button is added as an extra before UIAnimation, and the object starts hidden.
        defense.GraduateButton = Hide(Part<UIAnimation>(defense.transform, "GraduateButton", typeof(Button)));
        defense.GetGraduationCertific = Hide(Part<UIAnimation>(defense.transform, "GetGraduationCertific", typeof(Button)));

        GraduateCertificate certificate = Hide(Part<GraduateCertificate>(defense.transform, "GraduateCertificate"));
        defense.graduateCertificate = certificate;
        certificate.TextInterval = 0.5f;
        certificate.Content = Part<VerticalLayoutGroup>(certificate.transform, "Content").transform;
        // The grade row prefab carries UIAnimation and a horizontal layout before
        // SingleGradeContent.
        GameObject grade = EngineHost.NewPrefab("SingleGradeContent");
        grade.AddComponent<UIAnimation>();
        grade.AddComponent<HorizontalLayoutGroup>();
        certificate.singleGradeContentPrefabs = grade.AddComponent<SingleGradeContent>();
        certificate.totalGrade = Hide(Part<TotalGrade>(certificate.transform, "TotalGrade", typeof(UIAnimation)));
        certificate.totalGrade.ComfirmText = Hide(Part<UIAnimation>(certificate.totalGrade.transform, "ComfirmText"));
        certificate.totalGrade.Seal = Hide(Part<UIAnimation>(certificate.totalGrade.transform, "Seal"));
        certificate.AfterGraduatButton = Hide(Part<UIAnimation>(certificate.transform, "AfterGraduatButton", typeof(Button)));
        // The defence keeps the Button from the same object the certificate keeps as
        // AfterGraduatButton.
        defense.AfterGraduationButton = certificate.AfterGraduatButton.GetComponent<Button>();

        AfterGraduate after = Hide(Part<AfterGraduate>(defense.transform, "AfterGraduate"));
        defense.afterGraduate = after;
        after.TextInterval = 0.5f;
        after.Content = Hide(Part<UIAnimation>(after.transform, "Content"));
        after.TextBox = Part<VerticalLayoutGroup>(after.Content.transform, "TextBox").transform;
        after.TextPrefabs = Prefab<Text>("EndingText");
        after.ReturnToMainMenuButton = Hide(Part<UIAnimation>(after.transform, "ReturnToMainMenuButton", typeof(Button)));
    }

    static T Hide<T>(T part) where T : Component
    {
        part.gameObject.SetActive(false);
        return part;
    }

    // a button with its label, as the option buttons of the exam and defence prefabs
    static Button LabelledButton(Transform parent, string name)
    {
        // The button's label is a Text child named "Text".
        Button button = Part<Button>(parent, name);
        Part<Text>(button.transform, "Text");
        return button;
    }
}
