/*
 * Places the pack screen's logo and glows. InitializeDecoration must call SetPackLogo first,
 * because the DecorationLogo getter reads the shared prefab path at the moment Initialize is
 * called. SetPackLogo picks the logo from the current pack's position among all packs.
 */
using System.Linq;
using Assets.Scripts.Common.Data;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Pack.Configurations;

namespace Assets.Scripts.Pack.Services
{
    public class PackDecorationInitializerService : AbstractInitializerService
    {
        public static void InitializeDecoration()
        {
            SetPackLogo();

            Initialize(PackDecorationConfiguration.DecorationGlowLight);
            Initialize(PackDecorationConfiguration.DecorationGlowDark);
            Initialize(PackDecorationConfiguration.DecorationLogo);
        }
        
        public static void MoveOutDecoration()
        {
            MoveOut(PackDecorationConfiguration.DecorationGlowLight);
            MoveOut(PackDecorationConfiguration.DecorationGlowDark);
            MoveOut(PackDecorationConfiguration.DecorationLogo);
        }

        private static void SetPackLogo()
        {
            var packs = PackService.GetAll().ToList();
            var current = PackService.GetCurrent();

            // Any pack without a logo of its own, or none current, shows the default logo.
            var index = packs.IndexOf(current);

            switch (index)
            {
                case 0:
                    PackDecorationConfiguration.DecorationLogoPrefab = "Prefabs/Texts/logo_pack_001";
                    break;
                case 1:
                    PackDecorationConfiguration.DecorationLogoPrefab = "Prefabs/Texts/logo_pack_002";
                    break;
                case 2:
                    PackDecorationConfiguration.DecorationLogoPrefab = "Prefabs/Texts/logo_pack_003";
                    break;
                default:
                    PackDecorationConfiguration.DecorationLogoPrefab = "Prefabs/Texts/logo_pack_001";
                    break;
            }
        }
    }
}
