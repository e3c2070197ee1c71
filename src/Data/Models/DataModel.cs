/*
 * Serializable base record with an integer id and creation and update timestamps kept as strings.
 */
using UnityEngine;
using System;

namespace FenveRen.Core.Data.Models {
    [Serializable]
    public class DataModel
    {
        public int id;
        public string created_at;
        public string updated_at;
    }
}
