/*
 * Drives the menus with typed handler lines and clicks. Each test checks the printed Screen, the
 * shown view, and GameManager or save state across mode select, versus picking, the shop, tutorial
 * paging and the unlock notice.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class ScreenTests
{
    [Fact]
    public void ModeSelectShowsTheRecordOfModeAndDifficulty()
    {
        Boot();
        Run("MenuView.OnPlay");
        Assert.Contains("LBL_MODE_NAME: VERSUS MODE", Screen);
        Assert.Contains("LBL_REWARD: x 10", Screen);
        // Two changes from the default reach HARD, which is stored in the save; a third wraps
        // round to EASY.
        Run("SelectModeView.OnDifficultChange", "SelectModeView.OnDifficultChange");
        Assert.Contains("LBL_DIFFICULT: DIFFICULTY: HARD", Screen);
        Assert.Contains("LBL_REWARD: x 30", Screen);
        Assert.Equal(GameDifficult.HARD, Data.saveData.gameDifficult);
        // Mode 2 is survival, which prints its rule and an unknown reward of x???.
        Run("SelectModeView.OnDifficultChange", "SelectModeView.OnSelectMode 2");
        Assert.Contains("LBL_DIFFICULT: DIFFICULTY: EASY", Screen);
        Assert.Contains("IMG_TRAINER: [trainer_survival]", Screen);
        Assert.Contains("LBL_RULE: Win four fights in a row.", Screen);
        Assert.Contains("LBL_REWARD: x???", Screen);
        Assert.Contains("IMG_BTN_MODE2: [none] Color", Screen);
        Run("SelectModeView.OnGo");
        Assert.Equal("ArcadeView", Shown);
        Assert.Equal(GameMode.SURVIVAL, GM.gameMode);
        // SwitchView returns to mode select without going through the menu, and mode 1 leads to
        // VersusView.
        Run("ViewManager.SwitchView SelectModeView", "SelectModeView.OnSelectMode 1", "SelectModeView.OnGo");
        Assert.Equal("VersusView", Shown);
        Run("VersusView.OnBack", "SelectModeView.OnBack");
        Assert.Equal("MenuView", Shown);
    }

    [Fact]
    public void VersusPicksBothFightersAndTheStage()
    {
        Boot();
        // Click 3 picks fighter 3 for player one. Click 6 is locked, so it only shows a message
        // and leaves the player at 3.
        Run("MenuView.OnPlay", "SelectModeView.OnGo", "click 3");
        Assert.Equal(3, GM.player);
        Assert.Contains("P1Image: [fighter_dune]", Screen);
        Run("click 6");
        Assert.Contains("LBL_MESSAGE: This warrior hasn't unlocked!!", Screen);
        Run("MessageDialog.OnOK", "VersusView.OnP1ChooseDone", "click 4");
        Assert.DoesNotContain("MessageDialog", Screen);
        Assert.Equal(3, GM.player);
        Assert.Equal(4, GM.npc);
        Assert.Contains("P2DoneBtn", Screen);
        // Going back from the second pick returns to the first pick inside VersusView.
        Run("VersusView.OnBack");
        Assert.Contains("P1DoneBtn", Screen);
        Assert.Equal("VersusView", Shown);
        // Changing the stage once sets map 1.
        Run("VersusView.OnP1ChooseDone", "VersusView.OnChangeStage");
        Assert.Contains("stageName: Desert Ruins", Screen);
        Assert.Equal(1, GM.map);
        Run("VersusView.OnP2ChooseDone");
        Assert.Equal("PrepareFightView", Shown);
        Assert.Contains(GM.GetEnemyAILevel(), new[] { 1, 2 });
    }

    [Fact]
    public void ShopUnlocksAPricedFighterWhenTheCoinsAreEnough()
    {
        Boot();
        // 150 coins buy the first fighter for 100, leaving 50. With 50 left, the next click 0 is
        // refused, so Harbor stays locked.
        Data.AddZeni(150);
        Run("MenuView.OnShop");
        Assert.Equal(3, Count(Screen, "ShopItem"));
        Assert.Contains("LBL_PRICE: x100", Screen);
        Run("click 0");
        Assert.Contains("LBL_MESSAGE: You have unlocked a new warrior!!", Screen);
        Assert.Contains("zenie: x50", Screen);
        Assert.True(Data.IsUnlockCharacter("Granite"));
        Assert.Contains("OBJ_UNLOCKED", Screen);
        Run("MessageDialog.OnOK", "click 0");
        Assert.Contains("LBL_MESSAGE: You don't have enough Zeni to unlock!!", Screen);
        Assert.False(Data.IsUnlockCharacter("Harbor"));
        Run("MessageDialog.OnOK", "ShopView.OnIAP");
        Assert.Equal("IAPShopView", Shown);
        Run("ViewManager.SwitchView ShopView", "ShopView.OnBack");
        Assert.Equal("MenuView", Shown);
    }

    [Fact]
    public void TutorialPagesWrapRoundBothWays()
    {
        Boot();
        // Going back from the first page wraps to page 2, and forward from there wraps to page 0.
        // Only one page is printed at a time.
        Run("MenuView.OnTutorial", "TutorialView.OnPre");
        Assert.Contains("tutorialStep2", Screen);
        Run("TutorialView.OnNext");
        Assert.Contains("tutorialStep0", Screen);
        Assert.Equal(1, Count(Screen, "tutorialStep"));
        Run("TutorialView.OnBack");
        Assert.Equal("MenuView", Shown);
    }

    [Fact]
    public void UnlockNoticeShowsTheOpponentAndLeadsToArcade()
    {
        Boot();
        // The notice shows the fighter at npc 7, and OK leads to ArcadeView.
        GM.npc = 7;
        Run("ViewManager.SwitchView UnlockFighterView");
        Assert.Contains("newFighterImage: [fighter_harbor]", Screen);
        Run("UnlockFighterView.OnOK");
        Assert.Equal("ArcadeView", Shown);
    }
}
