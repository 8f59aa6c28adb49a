using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The AI levels of each difficulty, loaded from Resources/DataTable/ConfigAI.
/// </summary>
public class ConfigAI : ScriptableObject
{
    public List<Record> records;

    public class Record
    {
        public int id;
        public int difficult;
    }

    public List<Record> GetAiLevel(int difficult)
    {
        return records.FindAll(record => record.difficult == difficult);
    }
}
