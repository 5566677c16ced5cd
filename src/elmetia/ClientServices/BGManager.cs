/*
 * Holds scene background objects, such as the login, home and game maps, behind a static instance
 * set in Awake.
 */
using UnityEngine;

namespace ElmeTia.ClientServices
{
    public class BGManager : MonoBehaviour
    {
        public static BGManager Instance;

        public GameObject LoginBG;
        public GameObject HomeBG;
        public GameObject GameMap;
        public GameObject ClimbLevelsBG;
        public GameObject FarmGameMap;
        private void Awake()
        {
            Instance = this;
        }
    }
}
