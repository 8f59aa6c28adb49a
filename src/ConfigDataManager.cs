/*
 * Loads the five config tables from Resources into static fields, then calls back once all are
 * set. Because the fields are static, any code can read them through the class without the
 * instance. The loads run one after another inside a coroutine, so Init returns before the fields
 * are filled. Callers must wait for the callback, as the boot sequence does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ConfigDataManager : SingletonMono<ConfigDataManager>
{
    /// <summary>
    /// Static, so a loaded table is shared by every reader and stays until the next load replaces
    /// it.
    /// </summary>
    public static ConfigBattleMap configBattleMap;
    public static ConfigFighter configFighter;
    public static ConfigAI configAI;
    public static ConfigGameMode configGameMode;
    public static ConfigDailyMission configDailyMission;


    public void Init(System.Action callBack)
    {
        StartCoroutine(ProgressLoadConfig(callBack));
    }

    IEnumerator ProgressLoadConfig( System.Action callBack)
    {
        configBattleMap = Resources.Load("DataTable/ConfigBattleMap", typeof(ScriptableObject)) as ConfigBattleMap;
        // Resources.Load returns at once, so this loop only repeats when the asset is missing or
        // has another type. In that case it yields frame after frame without loading again, and
        // the callback is never reached.
        while (!configBattleMap) { yield return null; }

        configFighter = Resources.Load("DataTable/ConfigFighter", typeof(ScriptableObject)) as ConfigFighter;
        while (!configFighter) { yield return null; }

        configAI = Resources.Load("DataTable/ConfigAI", typeof(ScriptableObject)) as ConfigAI;
        while (!configAI) { yield return null; }

        configGameMode = Resources.Load("DataTable/ConfigGameMode", typeof(ScriptableObject)) as ConfigGameMode;
        while (!configGameMode) { yield return null; }

        configDailyMission = Resources.Load("DataTable/ConfigDailyMission", typeof(ScriptableObject)) as ConfigDailyMission;
        while (!configDailyMission) { yield return null; }
        configDailyMission = Resources.Load("DataTable/ConfigDailyMission", typeof(ScriptableObject)) as ConfigDailyMission;
        while (!configDailyMission) { yield return null; }

        // A null callback is accepted and simply skipped.
        if (callBack != null) callBack();
    }
}
