/*
 * Shows and removes the moves display described by LevelMovesConfiguration.Moves. Initialize and
 * MoveOut delegate to the base class. Update rebuilds the display by destroying every object
 * tagged "Moves" and instantiating the configured prefab again.
 */
using System.Linq;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Configurations;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelMovesInitializerService : AbstractInitializerService
    {
        public static void Initialize()
        {
            Initialize(LevelMovesConfiguration.Moves);
        }

        public static void Update()
        {
            var gameObjects = GameObject.FindGameObjectsWithTag("Moves");

            if (gameObjects == null)
            {
                return;
            }

            // Removes the old display before the fresh copy is created.
            for (int i = 0; i < gameObjects.Count(); i++)
            {
                Object.Destroy(gameObjects[i]);
            }

            var configuration = LevelMovesConfiguration.Moves;

            var prefab = Resources.Load(configuration.Prefab, typeof(GameObject)) as GameObject;
            // The copy appears directly at PositionEnd with no rotation, so it has no move-in
            // animation.
            var item = Object.Instantiate(prefab, configuration.PositionEnd, Quaternion.Euler(0f, 0f, 0f)) as GameObject;

            if (item == null)
            {
                return;
            }

            // The next Update finds this object through its tag only if configuration.Tag is
            // "Moves".
            item.tag = configuration.Tag;
            item.name = configuration.Name;
        }

        public static void MoveOut()
        {
            MoveOut(LevelMovesConfiguration.Moves);
        }
    }
}
