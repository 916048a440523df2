/*
 * Initialize has an empty body, so calling it does nothing.
 */
namespace Assets.Scripts.Common.Services
{
    public class ChartboostService
    {
        public ChartboostService()
        {
        }

        public void Initialize()
        {
        }
    }
}
