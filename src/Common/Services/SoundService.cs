/*
 * Remembers one selected sound type in static state. SetSound stores it, GetSound reads it back,
 * and Clear resets it to SoundType.Undefined.
 */
namespace Assets.Scripts.Common.Services
{
    using Assets.Scripts.Common.Enumerations;

    public static class SoundService
    {
        private static SoundType selectedSound;

        public static void SetSound(SoundType sound)
        {
            selectedSound = sound;
        }

        public static SoundType GetSound()
        {
            return selectedSound;
        }

        public static void Clear()
        {
            selectedSound = SoundType.Undefined;
        }
    }
}
