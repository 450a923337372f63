/*
 * Accepts a key only when it exactly equals one fixed string, compared case-sensitively by
 * ordinal.
 */
using System;

namespace crackme
{
    class validate
    {
        public bool validateKey(String key)
        {
            if(key == "C#-tooEasy")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
