/*
 * Tracks a most-recent list in slot 0 of a user's habit data, the same slot BaseAHabit uses by
 * default.
 */
namespace TalleLor.Components.Business.UserHabits
{
    public class GoodsUnitLast : BaseAHabit
    {
        protected override int GetIndex()
        {
            return 0;
        }
        public GoodsUnitLast(int userID)
        {
            this.userHabit = new UserHabit(userID);
        }
        public GoodsUnitLast(UserHabit userHabit)
        {
            this.InitData(userHabit);
        }
    }
}
