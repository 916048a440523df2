/*
 * Runs the boot scene: Start loads pack definitions and sets up the game session, then Update
 * switches to MenuScene, so setup runs before the menu loads.
 */
using Assets.Scripts.Common.Data;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Loader.Components
{
    public class LoaderManagerComponent : MonoBehaviour
    {
        public void Start()
        {
            PackService.InitializePacks();
            GameSessionService.Initialize();
        }

        public void Update()
        {
            Application.LoadLevel("MenuScene");
        }
    }
}
