/*
 * Tracks a most-recent list in slot 2 of a user's habit data, built from a user ID or an existing
 * UserHabit.
 */
namespace TalleLor.Components.Business.UserHabits
{
    public class GoodsCountLast : BaseAHabit
    {
        protected override int GetIndex()
        {
            return 2;
        }
        public GoodsCountLast(int userID)
        {
            this.userHabit = new UserHabit(userID);
        }
        public GoodsCountLast(UserHabit userHabit)
        {
            this.InitData(userHabit);
        }
    }
}
