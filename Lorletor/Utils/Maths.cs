/*
 * Integer helpers that split a total into near-equal parts and clamp a value to a range.
 */
using System.Collections.Generic;

namespace Lorletor.Utils
{
    public static class Maths
    {
		public static List<int> sIntDivide(int value, int amount)
		{
			if (amount == 0)
				return new List<int>();

			List<int> divs = new List<int>(amount);
			int idiv = value / amount;
			// For 10 split into 3 parts, idiv is 3 and the remainder 1, giving [4, 3, 3].
			int remcount = value - idiv * amount;
			for (int i = 0; i < amount; i++)
			{
				if (i < remcount)
					divs.Add(idiv + 1);
				else
					divs.Add(idiv);
			}

			return divs;
		}

        public static int sCap(int val, int min, int max)
        {
            // The minimum is applied first, so when min exceeds max the result is max.
            if (val < min)
                val = min;
            if (val > max)
                val = max;
            return val;
        }
    }

}
