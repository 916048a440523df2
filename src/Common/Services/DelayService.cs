/*
 * Turns a block's grid column and row into a start delay for its fly-in or fly-out animation, so
 * that the blocks set off in a stagger rather than all at once.
 */
namespace Assets.Scripts.Common.Services
{
    using System;

    public static class DelayService
    {
        private const float ModifierX = 30f;
        private const float ModifierY = 10f;
        private const float ModifierG = 300f;

        public static float DelayIn(float x, float y, float shiftX)
        {
            // The delay grows with distance from the centre column and with the row. For example,
            // x=2, y=3 and shiftX=4.5 give (2.5*30 + 3*10)/300 = 0.35.
            float delay = (Math.Abs(x - shiftX)*ModifierX + y*ModifierY)/ModifierG;
            return delay;
        }

        public static float DelayOut(float x, float y, float shiftX)
        {
            // The x term is reversed, so the centre columns leave last. For example, x=2, y=3 and
            // shiftX=4.5 give ((-2.5+4.5)*30 + 30)/300 = 0.3, while x=4.5, y=0 gives 0.45.
            float delay = (-1F*Math.Abs(x - shiftX) + shiftX)*ModifierX + y*ModifierY;
            delay /= ModifierG;

            return delay;
        }
    }
}
