/*
 * Stores a short most-recent-first list of strings for one user inside one slot of a UserHabit's
 * LastCommDatas array, with items joined by "||". Subclasses choose the slot by overriding
 * GetIndex. Values loads and splits the slot lazily on first read. AddValue and the Values setter
 * write the joined list back and call ReInitLastCommDataString, but nothing is persisted until
 * Update is called.
 */
using System;

namespace TalleLor.Components.Business.UserHabits
{
    public class BaseAHabit
    {
        protected string splitStr = "||";
        protected UserHabit userHabit = null;
        /// <summary>
        /// Once a list holds 20 or more entries, AddValue keeps its length unchanged instead of
        /// growing it.
        /// </summary>
        protected int maxSaved = 20;
        /// <summary>
        /// Caches the split list, and null means it has not been loaded yet.
        /// </summary>
        protected string[] values = null;
        public BaseAHabit()
        {
        }
        public BaseAHabit(UserHabit userHabit)
        {
            this.InitData(userHabit);
        }
        protected void InitData(UserHabit _userHabit)
        {
            this.userHabit = _userHabit;
        }
        protected string GetValue()
        {
            // A null userHabit, as left by the parameterless constructor, makes this throw
            // NullReferenceException.
            return this.userHabit.LastCommDatas[this.GetIndex()];
        }
        protected string[] GetValues()
        {
            return Utils.Split(this.GetValue(), this.splitStr);
        }
        protected void SetValues(string[] va)
        {
            this.values = va;
            this.userHabit.LastCommDatas[this.GetIndex()] = string.Join(this.splitStr, va);
            this.userHabit.ReInitLastCommDataString();
        }
        public void AddValue(string va)
        {
            this.values = this.AddValue(this.Values, va);
            this.userHabit.LastCommDatas[this.GetIndex()] = string.Join(this.splitStr, this.values);
            this.userHabit.ReInitLastCommDataString();
        }
        protected string[] AddValue(string[] sour, string u)
        {
			string[] items = sour;
			string[] result;
			bool found = false;
			int foundIndex = 0;
			// Matching ignores case and surrounding spaces. The new value and every entry up to
			// the first match are trimmed and lowercased in place, so the cached Values array
			// changes as well.
			u = u.Trim().ToLower();
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = items[i].Trim().ToLower();
				if (items[i] == u)
				{
					foundIndex = i;
					found = true;
					break;
				}
			}
			// With maxSaved 20, adding "C" to ["a","b","c"] moves the match to the front, giving
			// ["c","a","b"]. Adding "d" instead grows the list to ["d","a","b","c"]. At 20 items,
			// a new value pushes out the last one.
			if (items.Length < this.maxSaved)
			{
				if (found)
				{
					string first = items[foundIndex];
					// Each earlier entry shifts one place right and the match goes to index 0, so
					// the others keep their relative order.
					for (int i = foundIndex; i > 0; i--)
					{
						items[i] = items[i -1];
					}
					items[0] = first;
					result = items;
				}
				else
				{
					result = new string[items.Length + 1];
					items.CopyTo(result, 1);
					result[0] = u;
				}
			}
			else
			{
				result = new string[items.Length];
				if (found)
				{
					string first = items[foundIndex];
					for (int i = foundIndex; i > 0; i--)
					{
						items[i] = items[i -1];
					}
					items[0] = first;
					result = items;
				}
				else
				{
					// Copying items[0..length-2] into result[1..] drops the last element, which is
					// the oldest entry.
					for (int i = 1; i < result.Length; i++)
					{
						result[i] = items[i -1];
					}
				}
				result[0] = u;
			}
			return result;
        }
        protected virtual int GetIndex()
        {
            return 0;
        }
        public string[] Values
        {
            get
            {
                if (this.values == null)
                    this.values = this.GetValues();
                return this.values;
            }
            set
            {
                this.values = value;
                this.SetValues(this.values);
            }
        }
        public void Update()
        {
            this.userHabit.Update();
        }
    }
}
