/*
 * Holds the current match setup, picks opponents, AI levels and maps, and routes wins and losses
 * to the next view. Opponents are drawn from the fighter table, skipping the player, fighters
 * already beaten this run and locked fighters. One list of beaten enemies feeds both the survival
 * end check and the survival reward. The view opened after the main scene loads is held in
 * defaultViewIndex, which the reset and next-enemy methods set before a scene change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameManager : SingletonMono<GameManager>
{
    [HideInInspector]
    public int player;

    [HideInInspector]
    public int npc;

    [HideInInspector]
    public int map;

    [HideInInspector]
    public int currentHP;

    [HideInInspector]
    public bool isWin;

    [HideInInspector]
    public bool isPrefectWin;
    
    /// <summary>
    /// An ObscuredInt from the anti-cheat library, so the bonus is held in memory in encoded form.
    /// </summary>
    [HideInInspector]
    public ObscuredInt totalBonus = 0;

    [HideInInspector]
    public GameMode gameMode;

    [HideInInspector]
    public GameDifficult gameDifficult;

    [HideInInspector]
    public ViewIndex defaultViewIndex;

    int enemyAILv;

    //For Survival mode with arcade enemy list
    List<int> arcadeLastEnemy;

    private void Awake()
    {
        arcadeLastEnemy = new List<int>();
        // Subscribed once in Awake, so every scene load is seen. When the main scene loads,
        // defaultViewIndex opens and the loading background hides once the switch completes.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    public void Init( System.Action  _callback ) 
    {
        defaultViewIndex = ViewIndex.MenuView;

        if (_callback != null) _callback();
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == SceneIndex.MainScene)
        {
            ViewManager.SwitchView(defaultViewIndex, () =>
              {
                  SingletonMono<GlobalGUI>.I.loadMainMenu.HideBackground();
              });
        }
    }

    public void OnPlay()
    {
        // Arcade and survival pick a new opponent together with its AI level. Versus only picks an
        // AI level and keeps the current npc. Training changes nothing before the view switch.
        if (gameMode == GameMode.ARCADE)
        {
            RandomNewEnemy();
        }
        else if (gameMode == GameMode.VERSUS)
        {
            RandomEnemyAI();
        }
        else if(gameMode == GameMode.SURVIVAL)
        {
            RandomNewEnemy();
        }
        else if (gameMode == GameMode.TRANING)
        {

        }

        ViewManager.SwitchView( ViewIndex.PrepareFightView);
    }

    public int GetEnemyAILevel()
    {
        return enemyAILv;
    }

    void RandomEnemyAI()
    {
        var _aiLevels = ConfigDataManager.configAI.GetAiLevel((int)gameDifficult);
        var _index = UnityEngine.Random.Range(0, _aiLevels.Count);
        // Picks one of the levels configured for the current difficulty, each equally likely.
        enemyAILv = _aiLevels[_index].id;
    }

    void RandomNewEnemy()
    {
        // Fighter indices here are positions in the config records, the same numbers that player
        // and npc hold.
        var _numFighter = ConfigDataManager.configFighter.records.Count;
        List<int> _availableTarget = new List<int>();
        for (int i = 0; i < _numFighter;i++)
        {
            if (i == player)
                continue;
            if (arcadeLastEnemy.Contains( i))
                continue;
            if (!SingletonMono<DataManager>.I.IsUnlockCharacter(ConfigDataManager.configFighter.records[i].name))
                continue;
            _availableTarget.Add(i);
        }

        // The int overload of Range excludes the upper bound, so each candidate is equally likely.
        // With no candidates, Range returns 0 and indexing the empty list throws.
        var _enemyID = UnityEngine.Random.Range(0, _availableTarget.Count);
        npc = _availableTarget[_enemyID];
        RandomEnemyAI();
    }

    public bool CheckEndSurvivalMode()
    {
        // The run ends once four enemies have been beaten.
        if(arcadeLastEnemy.Count >= 4)
        {
            return true;
        }
        return false;
    }

    public void RandomMap()
    {
        map = UnityEngine.Random.Range(0, ConfigDataManager.configBattleMap.records.Count);
    }

    /// <summary>
    /// The fight reports a win. In survival the beaten enemy is counted and the next one drawn, and the
    /// run goes on to the next fight until it ends.
    /// </summary>
    public void PlayerWin()
    {
        isWin = true;
        if (gameMode == GameMode.SURVIVAL)
        {
            NextEnemy();
            // NextEnemy runs first, so the enemy just beaten is already counted. After the fourth
            // win the count is 4, and the reward view opens instead of another fight.
            if (!CheckEndSurvivalMode())
            {
                SingletonMono<InGameManager>.I.ChangeScene();
                return;
            }
        }
        ViewManager.SwitchView(ViewIndex.RewardView);
    }

    public void PlayerLose()
    {
        isWin = false;
        ViewManager.SwitchView(ViewIndex.RewardView);
    }

    public void NextEnemy()
    {
        arcadeLastEnemy.Add(npc);
        RandomNewEnemy();
        RandomMap();
        defaultViewIndex = ViewIndex.PrepareFightView;
    }

    public void ResetNewMatch()
    {
        currentHP = 0;
        arcadeLastEnemy.Clear();
        RandomNewEnemy();
        RandomMap();
        defaultViewIndex = ViewIndex.PrepareFightView;
    }

    public void ResetVersusMatch()
    {
        currentHP = 0;
        // Clears the run without drawing an opponent, so the npc already set stays.
        arcadeLastEnemy.Clear();
        defaultViewIndex = ViewIndex.PrepareFightView;
    }

    public void ClearToMenu()
    {
        currentHP = 0;
        totalBonus = 0;
        arcadeLastEnemy.Clear();
        defaultViewIndex = ViewIndex.SelectModeView;
    }

    public int GetZenieReward()
    {
        var _mode = (int)gameMode;
        var _diff = (int)gameDifficult;
        // Records are laid out four per difficulty and indexed by difficulty times four plus mode:
        // difficulty 1 with mode 2 reads record 6.
        var _rewardId = _diff * 4 + _mode;
        var _record = ConfigDataManager.configGameMode.GetRecord(_rewardId);

        if(gameMode != GameMode.SURVIVAL)
        {
            return _record.reward;
        }
        else
        {
            var zenieReward = 0;
            // Survival pays by fights won. One win gives half the base by integer division (25
            // from 50), and two give double. For n above 2 the pay is (2n-2) times the base, so 4
            // wins on a base of 50 give 300. No wins give 0.
            var clearFight = arcadeLastEnemy.Count;
            if(clearFight > 2) {
                zenieReward = (2 * clearFight - 2) * _record.reward;
            }else if(clearFight == 2)
            {
                zenieReward = _record.reward * 2;
            }else if(clearFight == 1)
            {
                zenieReward = _record.reward/2;
            }
            return zenieReward;
        }
    }

    public bool ForceShowAds()
    {
        // True once two or more enemies have been beaten in this run.
        if(arcadeLastEnemy.Count >= 2)
        {
            return true;
        }
        return false;
    }
}
