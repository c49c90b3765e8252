// The host example's builder of the world scene's make-up panel and, in Feifei's world, the student-union office.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    /// <summary>
    /// Builds the make-up panel in every world, then returns unless the world is Feifei's; only
    /// Feifei's world gets the reminder, the office door, the office panel and the work panel.
    /// </summary>
    static partial void Office()
    {
        // InteractiveManager.cosmeticPanel is in every world's Canvas; it opens from Feifei's button only
        CosmeticPanel cosmetics = Part<CosmeticPanel>(ui.transform, "cosmeticPanel", typeof(UIAnimation));
        SingleCosmetic single = Prefab<SingleCosmetic>("SingleCosmetic");
        // The chosen row and the panel share one SingleCosmetic prefab, and the
        // selectCosmeticDisplay below points at the same chosen row.
        Cosmetic chosen = Part<Cosmetic>(cosmetics.transform, "已选择");
        chosen.Content = Part<HorizontalLayoutGroup>(chosen.transform, "Content").transform;
        chosen.SingleCosmeticPrefabs = single;
        cosmetics.已选择 = chosen;
        cosmetics.SingleCosmeticPrefabs = single;
        cosmetics.SelectImgPrefabs = Prefab<Image>("SelectImg");
        Part<SelectCosmeticDisplay>(cosmetics.transform, "selectCosmeticDisplay").cosmetic = chosen;
        cosmetics.gameObject.SetActive(false);
        ui.cosmeticPanel = cosmetics;
        if (who != MainCharacterName.Feifei)
        {
            return;
        }
        Part<CosmeticReminder>(ui.transform, "CosmeticReminder");

        // the office door in the 学生会 place: walking into it shows the talk icon, a tap then opens the office
        PlaceManager places = Object.FindObjectOfType<PlaceManager>();
        GameScenes place = places.GetSceneByPlaceName("学生会");
        // If no place is registered as 学生会 yet, one is made here with the same settings People
        // gives each place, so the door below always has a parent.
        if (place == null)
        {
            place = Prefab<GameScenes>("学生会");
            place.PlaceName = "学生会";
            place.IsCameraFix = true;
            places.GameScenesList.Add(place);
        }
        // The door sits at x = 2 on the floor line, and its talk icon starts hidden.
        WorldObject<StudentUnion>(place.transform, "StudentUnion", 2f).TalkingIcon = Hidden(place.transform, "UnionIcon");

        GameObject office = Part<OfficeTable>(ui.transform, "StudentUnionPanel").gameObject;
        Part<TableInfo>(office.transform, "TableInfo");
        Part<TodayWork>(office.transform, "TodayWork");
        CharacterPortrait portrait = Prefab<CharacterPortrait>("CharacterPortrait");
        Part<Image>(portrait.transform, "Bubble");
        Part<DialogueArea>(office.transform, "DialogueArea").characterPortraitPrefabs = portrait;
        OfficeDialogueBox box = Part<OfficeDialogueBox>(office.transform, "OfficeDialogueBox");
        // The office box types at 60, the same speed the older DialogueBox gets in People.
        Set(box, "WriteCharacterSpeed", 60f);
        box.DialogueOptionlist = new List<OfficeDialogueOption>();
        // Three options named Option1 to Option3 are made hidden and kept in the list in that
        // order.
        for (int i = 0; i < 3; i++)
        {
            OfficeDialogueOption option = Part<OfficeDialogueOption>(box.transform, "Option" + (i + 1));
            option.gameObject.SetActive(false);
            box.DialogueOptionlist.Add(option);
        }
        box.gameObject.SetActive(false);
        office.SetActive(false);
        ui.StudentUnionPanel = office;

        WorkPanel work = Part<WorkPanel>(ui.transform, "WorkPanel");
        work.WorkTable = Part<UIAnimation>(work.transform, "WorkTable");
        work.WorkPaperList = new List<WorkPaper>();
        for (int i = 0; i < 5; i++)
        {
            // The five papers WorkPaper1 to WorkPaper5 hang under WorkTable, not directly under
            // the work panel.
            work.WorkPaperList.Add(Part<WorkPaper>(work.WorkTable.transform, "WorkPaper" + (i + 1)));
        }
        WorkDetail detail = Part<WorkDetail>(work.transform, "DetailPanel");
        Part<WorkRewardArea>(detail.transform, "RewardArea").SingleRewardPrefabs = OfficeReward();
        detail.gameObject.SetActive(false);
        WorkResultPanel result = Part<WorkResultPanel>(work.transform, "WorkResultPanel");
        // FinishWork is an empty hidden holder, and the three Result texts go under it.
        result.FinishWork = Hidden(result.transform, "FinishWork");
        result.NormalResultTextList = new List<Text>();
        result.ExResultTextList = new List<Text>();
        for (int i = 0; i < 3; i++)
        {
            result.NormalResultTextList.Add(Part<Text>(result.FinishWork.transform, "Result" + (i + 1)));
        }
        // ExReward is a child of FinishWork, so its two ExResult texts can show only while
        // FinishWork is active too.
        result.ExReward = Hidden(result.FinishWork.transform, "ExReward");
        for (int i = 0; i < 2; i++)
        {
            result.ExResultTextList.Add(Part<Text>(result.ExReward.transform, "ExResult" + (i + 1)));
        }
        result.gameObject.SetActive(false);
        StudentInfoPanel info = Part<StudentInfoPanel>(work.transform, "StudentInfoPanel");
        Set(info, "Speed", 20f);
        info.gameObject.SetActive(false);
        // Every part is hidden before the panel is handed to ui.
        work.gameObject.SetActive(false);
        ui.WorkPanel = work.gameObject;
    }

    // The reward line of a task: its name, and a row of cells (prefabs) as many as the reward.
    static SingleReward OfficeReward()
    {
        // The line's own object carries the name Text and the SingleReward; the four cell prefabs
        // are separate objects, not children of the line.
        GameObject line = EngineHost.NewPrefab("SingleReward");
        line.AddComponent<Text>();
        SingleReward reward = line.AddComponent<SingleReward>();
        reward.Content = Part<HorizontalLayoutGroup>(line.transform, "Content").transform;
        reward.NormalCell = EngineHost.NewPrefab("NormalCell");
        reward.HealthCell = EngineHost.NewPrefab("HealthCell");
        reward.HappinessCell = EngineHost.NewPrefab("HappinessCell");
        reward.MoneyCell = EngineHost.NewPrefab("MoneyCell");
        return reward;
    }
}
