using UnityEngine;

/// <summary>
/// The daily missions table, loaded from Resources/DataTable/ConfigDailyMission.
/// </summary>
public class ConfigDailyMission : ScriptableObject
{
}
