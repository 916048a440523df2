/*
 * Brings in the main menu's two glows and logo from MenuDecorationConfiguration and sends the same
 * three back out. InitializeDecoration is lazy, so each piece is created only as the caller
 * enumerates. MoveOut is given the configuration each piece was built from.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Menu.Configurations;
using UnityEngine;

namespace Assets.Scripts.Menu.Services
{
    public class MenuDecorationInitializerService : AbstractInitializerService
    {
        public static IEnumerable<GameObject> InitializeDecoration()
        {
            yield return Initialize(MenuDecorationConfiguration.DecorationGlowLight);
            yield return Initialize(MenuDecorationConfiguration.DecorationGlowDark);
            yield return Initialize(MenuDecorationConfiguration.DecorationLogo);
        }
        
        public static void MoveOutDecoration()
        {
            MoveOut(MenuDecorationConfiguration.DecorationGlowLight);
            MoveOut(MenuDecorationConfiguration.DecorationGlowDark);
            MoveOut(MenuDecorationConfiguration.DecorationLogo);
        }
    }
}
