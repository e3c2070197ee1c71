/*
 * Serializable quest record with a name, a description, lists of dialogue and success lines, its
 * QuestType and its linked prefabs. Of these fields, only prefabs is created as an empty list
 * here.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace FenveRen.Core.Data.Models {
    [Serializable]
    public class Quest : DataModel {
        public string name;
        [TextArea]
        public string description;
        [TextArea]
        public List<string> dialogueLines;
        [TextArea]
        public List<string> successLines;
        public QuestType questType;
        public List<Prefab> prefabs = new List<Prefab>();
        
    }
}
