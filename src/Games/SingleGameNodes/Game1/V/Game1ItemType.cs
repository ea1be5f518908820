/*
 * Marks an item as an answer, a wrong answer, a placeholder or an opening show.
 */
namespace Games.SingleGameNodes.Game1.V
{
    public enum Game1ItemType
    {
        Answer,
        IncorrectAnswer,
        Placeholder,
        OpeningShow
    }
}
