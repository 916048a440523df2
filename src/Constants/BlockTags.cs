/*
 * Tag names assigned to level objects, used to find and classify them with Unity's tag lookups.
 * Each value must exist as a tag in the project.
 */
namespace Assets.Scripts.Constants
{
    public static class BlockTags
    {
        public static string Movable = "MovableElement";
        public static string Solution = "SolutionElement";
        public static string Wall = "WallElement";
        public static string Button = "Button";
        public static string Shadow = "Shadow";
        public static string GameController = "GameController";
        public static string Untagged = "Untagged";
    }
}
