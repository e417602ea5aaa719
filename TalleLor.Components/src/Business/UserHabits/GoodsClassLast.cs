/*
 * Tracks a most-recent list in slot 1 of a user's habit data, built from a user ID or an existing
 * UserHabit.
 */
namespace TalleLor.Components.Business.UserHabits
{
    public class GoodsClassLast : BaseAHabit
    {
        protected override int GetIndex()
        {
            return 1;
        }
        public GoodsClassLast(int userID)
        {
            this.userHabit = new UserHabit(userID);
        }
        public GoodsClassLast(UserHabit userHabit)
        {
            this.InitData(userHabit);
        }
    }
}
