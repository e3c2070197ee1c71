/*
 * Serializable record holding a single line of dialogue text alongside the inherited id and
 * timestamps.
 */
using UnityEngine;
using FenveRen.Core.Data.Models;
using System;


namespace FenveRen.Core.Data{
    [Serializable]
    public class SingleDialogue : DataModel
    {
        public string text;
    }
}
