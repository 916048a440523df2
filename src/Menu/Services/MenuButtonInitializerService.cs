/*
 * Creates, moves out and removes the main menu buttons. Each button is described by a
 * MenuButtonConfiguration and handled through the inherited Initialize and MoveOut. The two
 * generators are lazy iterators, so no button exists until the caller enumerates, and enumerating
 * a second time creates a second set. The enabled and disabled sets differ only in the
 * achievements and high scores entries. MoveOutButtons names both variants, so it can follow
 * either generator. The destroy helpers look objects up by scene name, so they depend on the exact
 * names the buttons were given.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Data;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using System;
using Assets.Scripts.Menu.Configurations;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Menu.Services
{
    public class MenuButtonInitializerService : AbstractInitializerService
    {
        /// <summary>
        /// Yields in a fixed order: play, edit, achievements, high scores, then the three social
        /// buttons. Each Initialize runs only when the caller asks for that item.
        /// </summary>
        public static IEnumerable<GameObject> GenerateMenuButtonsEnabled()
        {
            yield return Initialize(MenuButtonConfiguration.ButtonPlay);
            yield return Initialize(MenuButtonConfiguration.ButtonEdit);
            yield return Initialize(MenuButtonConfiguration.ButtonAchievements);
            yield return Initialize(MenuButtonConfiguration.ButtonHighScores);
            yield return Initialize(MenuButtonConfiguration.ButtonFacebook);
            yield return Initialize(MenuButtonConfiguration.ButtonTwitter);
            yield return Initialize(MenuButtonConfiguration.ButtonGooglePlus);
        }

        /// <summary>
        /// Same order as GenerateMenuButtonsEnabled, with the disabled configurations in the third
        /// and fourth positions.
        /// </summary>
        public static IEnumerable<GameObject> GenerateMenuButtonsDisabled()
        {
            yield return Initialize(MenuButtonConfiguration.ButtonPlay);
            yield return Initialize(MenuButtonConfiguration.ButtonEdit);
            yield return Initialize(MenuButtonConfiguration.ButtonAchievementsDisabled);
            yield return Initialize(MenuButtonConfiguration.ButtonHighScoresDisabled);
            yield return Initialize(MenuButtonConfiguration.ButtonFacebook);
            yield return Initialize(MenuButtonConfiguration.ButtonTwitter);
            yield return Initialize(MenuButtonConfiguration.ButtonGooglePlus);
        }

        public static void DestroyMenuButtonsEnabled()
        {
            DestroyObject("menu_button_play");
            DestroyObject("menu_button_achevements");
            DestroyObject("menu_high_scores");
            DestroyObject("menu_google_play");
        }

        public static void DestroyMenuButtonsDisabled()
        {
            DestroyObject("menu_button_play");
            DestroyObject("menu_button_achevements_disabled");
            DestroyObject("menu_high_scores_disabled");
            DestroyObject("menu_google_play_disabled");
        }

        public static void MoveOutButtons()
        {
            MoveOut(MenuButtonConfiguration.ButtonPlay);
            MoveOut(MenuButtonConfiguration.ButtonEdit);
            MoveOut(MenuButtonConfiguration.ButtonAchievements);
            MoveOut(MenuButtonConfiguration.ButtonAchievementsDisabled);
            MoveOut(MenuButtonConfiguration.ButtonHighScores);
            MoveOut(MenuButtonConfiguration.ButtonHighScoresDisabled);
            MoveOut(MenuButtonConfiguration.ButtonFacebook);
            MoveOut(MenuButtonConfiguration.ButtonTwitter);
            MoveOut(MenuButtonConfiguration.ButtonGooglePlus);
        }

        private static void GenerateButtonGooglePlay()
        {
            var buttonPrefab = Resources.Load(Assets.Scripts.Constants.PrefabsBlocks.ButtonGooglePlay, typeof(GameObject)) as GameObject;
            // Placed at x 7, y -3.5 and turned 90 degrees about z. The as cast leaves button null
            // if the result is not a GameObject, and the check below skips tagging in that case.
            var button = Object.Instantiate(buttonPrefab, new Vector3(7, -3.5f, 0), Quaternion.Euler(0, 0, 90)) as GameObject;

            if (button != null)
            {
                button.tag = Assets.Scripts.Constants.BlockTags.Button;
                // DestroyMenuButtonsEnabled searches for this name.
                button.name = "menu_google_play";
            }
        }

        private static void GenerateButtonGooglePlayDisabled()
        {
            var buttonPrefab = Resources.Load(Assets.Scripts.Constants.PrefabsBlocks.ButtonGooglePlayDisabled, typeof(GameObject)) as GameObject;
            var button = Object.Instantiate(buttonPrefab, new Vector3(0, -3f, 0), Quaternion.Euler(0, 0, 0)) as GameObject;

            if (button != null)
            {
                button.tag = Assets.Scripts.Constants.BlockTags.Button;
                // DestroyMenuButtonsDisabled searches for this name.
                button.name = "menu_google_play_disabled";
            }
        }

        /// <summary>
        /// Removes the first object found with this exact name, and ignores a name with no match.
        /// Unity's Object.Destroy takes effect at the end of the current frame, so the object is
        /// still findable until then.
        /// </summary>
        private static void DestroyObject(string name)
        {
            var @object = GameObject.Find(name);

            if (@object != null)
            {
                Object.Destroy(@object);
            }
        }
    }
}
