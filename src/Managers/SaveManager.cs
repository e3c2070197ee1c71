/*
 * Saves or loads every configured Model in list order, and looks models up by key.
 */
using FenveRen.DataManagement.Data;
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Managers
{
    public class SaveManager : MonoBehaviour
    {
        public List<Model> models;
        
        // Start is called before the first frame update
        public void Start()
        {
            
        }

        // Update is called once per frame
        public void Update()
        {
            
        }

        public void Save()
        {
            foreach (var model in models)
            {
                model.Save();
            }
        }

        public void Load()
        {
            foreach (var model in models)
            {
                model.Load();
            }
        }

        public Model Get(string key)
        {
            // Returns the first model with that key, or null when none matches.
            return models.Find(x => x.key == key);
        }
    }
}
