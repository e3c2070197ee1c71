using FenveRen.Core.Data;
using UnityEngine;

namespace FenveRen.Core.Managers
{
    /// <summary>
    /// Spawns the player in Awake and hands on its data.
    /// </summary>
    public class PlayerManager : MonoBehaviour
    {
        public string playerTag = "Player";
        public GameObject playerPrefab;
        public Player playerData;

        private GameObject player;

        private void Awake()
        {
            player = Instantiate(playerPrefab);
            player.tag = playerTag;
        }

        public GameObject GetPlayer()
        {
            return player;
        }

        /// <summary>
        /// A direct child of the player, found by name.
        /// </summary>
        public GameObject GetContainer(string name)
        {
            return player.transform.Find(name).gameObject;
        }

        public Player GetEntity()
        {
            return playerData;
        }

        /// <summary>
        /// The last id given is kept in PlayerPrefs, so ids stay new across sessions.
        /// </summary>
        public int GetId()
        {
            var id = PlayerPrefs.GetInt("LastPlayerId") + 1;
            PlayerPrefs.SetInt("LastPlayerId", id);

            return id;
        }
    }
}
