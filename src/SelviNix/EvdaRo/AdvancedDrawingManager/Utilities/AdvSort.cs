/*
 * Compares two strings for a natural sort: each string is split into maximal runs of digits or
 * non-digits, and the runs are compared pair by pair. Digit runs compare by numeric value, and
 * other runs compare character by character, with Cyrillic letters placed before Latin ones. The
 * thread culture is switched to ru-RU during the comparison and set back before each return. When
 * every compared run pair is equal, the shorter string sorts first.
 */
using System;
using System.Globalization;
using System.Numerics;
using System.Text.RegularExpressions;
using System.Threading;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    class AdvSort
    {
        /// <summary>
        /// True when every character is a Latin letter; an empty string also gives true.
        /// </summary>
        public bool IsEng(string strToCheck)
        {
            Regex objAlphaPattern = new Regex("[^a-zA-Z]");
            return !objAlphaPattern.IsMatch(strToCheck);
        }
        /// <summary>
        /// Ё and ё fall outside the а-я and А-Я ranges, so they do not count as Russian here.
        /// </summary>
        public bool IsRus(string strToCheck)
        {
            Regex objAlphaPattern = new Regex("[^а-яА-Я]");
            return !objAlphaPattern.IsMatch(strToCheck);
        
        }
        public int Compare(object x, object y)
        {
            CultureInfo curCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            CultureInfo ci = new CultureInfo("ru-Ru");
            Thread.CurrentThread.CurrentCulture = ci;

            // Any non-string argument makes the pair compare as equal.
            string s1 = x as string;
            if (s1 == null)
            {
                Thread.CurrentThread.CurrentCulture = curCulture;
                return 0;
            }
            string s2 = y as string;
            if (s2 == null)
            {
                Thread.CurrentThread.CurrentCulture = curCulture;
                return 0;
            }
            int len1 = s1.Length;
            int len2 = s2.Length;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                char ch1 = s1[marker1];
                char ch2 = s2[marker2];

                // Char array for the string's sub parts to be extracted.
                char[] space1 = new char[len1];
                int loc1 = 0;
                char[] space2 = new char[len2];
                int loc2 = 0;
                // Collects characters while they match the digit or non-digit kind of the run's
                // first character. For example, "AB12C" splits into "AB", "12" and "C".
                do
                {
                    space1[loc1++] = ch1;
                    marker1++;

                    if (marker1 < len1)
                    {
                        ch1 = s1[marker1];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));


                do
                {
                    space2[loc2++] = ch2;
                    marker2++;
                    if (marker2 < len2)
                    {
                        ch2 = s2[marker2];
                    }
                    else
                    {
                        break;
                    }
                } while (Char.IsDigit(ch2) == Char.IsDigit(space2[0]));

                // Extracted substrings for the string to be compared;
                string str1 = new string(space1);
                string str2 = new string(space2);

                int result;

                // If the characters are digits then compare the numbers.
                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    // Digit runs of any length, such as a timestamp, compare by their value.
                    BigInteger number1 = BigInteger.Parse(str1);
                    BigInteger number2 = BigInteger.Parse(str2);
                    result = number1.CompareTo(number2);
                }
                else // Compare two strings.
                {
                    result = 0;
                    str1 = str1.ToUpper();
                    str2 = str2.ToUpper();
                    // At the first differing uppercase character, a Cyrillic letter against a
                    // Latin one decides the order by script alone. For example, "Б" before "A"
                    // gives -1.
                    for (int i = 0; i < len1 && i < len2; i++)
                    {
                        if (str1[i] != str2[i])
                        {
                            if (IsRus(str1[i].ToString()))
                                if (IsEng(str2[i].ToString()))
                                {
                                    result = -1;
                                    break;
                                }
                            if (IsEng(str1[i].ToString()))
                                if (IsRus(str2[i].ToString()))
                                {
                                    result = +1;
                                    break;
                                }
                            result = str1[i].ToString().CompareTo(str2[i].ToString());
                            break;
                        }
                    }
                    // If no character differs, the culture-aware comparison of the whole runs
                    // decides.
                    if (result == 0)
                        result = String.Compare(str1, str2);
                }

                // If the strings are not equal then return the count value.
                if (result != 0)
                {
                    Thread.CurrentThread.CurrentCulture = curCulture;
                    return result;
                }
            }

            // Reached when one string runs out; for example, "A1" against "A1B" gives 2 - 3 = -1.
            Thread.CurrentThread.CurrentCulture = curCulture;
            // Return zero if the strings are equal.
            return len1 - len2;
        }
    }
}
