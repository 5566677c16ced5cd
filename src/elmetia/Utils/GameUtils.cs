/*
 * Formats game numbers for display using 万 (10,000) and 亿 (100,000,000). The plain-text formatters
 * shorten a value to a unit with truncated, never rounded, decimals. The UITextStr formatters
 * split a number into decimal digits and emit one sprite tag per digit, whose index is the digit
 * value, plus unit sprites. In the text formatters, values below the smallest threshold, negatives
 * included, print as plain digits.
 */
using SysaRix.EG_Debuger;
using System.Collections.Generic;

namespace ElmeTia.Utils
{
    /// <summary>
    /// 逻辑辅助类
    /// </summary>
    public class GameUtils
    {
        //玩家缆绳数值
        public static string PlayerScore2Str(long score)
        {
            long YI = 100000000;
            long WAN = 10000;

            // From 1000亿 upward only the whole number of 亿 is shown; for example, 123,456,789,012
            // gives 1234亿.
            if (YI * 1000 <= score)
            {
                return string.Format("{0}亿", score / YI);
            }
            else if (YI <= score)
            {
                // The decimals are the next digits of the remainder, cut rather than rounded, and
                // fewer are shown as the integer part grows. For 123,456,789, part1 is 1 and the
                // remainder is 23,456,789, giving digits 2, 3 and 4, so the result is 1.234亿. For
                // 2,560,000,000 the result is 25.60亿, keeping the trailing zero.
                long tempYI = YI;
                long part1 = score / tempYI;
                long tempYu = score % tempYI;
                long part2 = tempYu / (tempYI / 10);
                long part3 = (tempYu / (tempYI / 100))%10;
                long part4 = (tempYu / (tempYI / 1000))%10;

                if(part1>=100)
                {
                    return string.Format("{0}.{1}亿", part1, part2);
                }else if (part1 >= 10)
                {
                    return string.Format("{0}.{1}{2}亿", part1, part2, part3);
                }
                else
                {
                    return string.Format("{0}.{1}{2}{3}亿", part1, part2, part3, part4);
                }
            }
            else if (WAN * 10 <= score)
            {
                // Same scheme from 10万 up to just under 1亿. For 123,456, part1 is 12 and the
                // remainder is 3456, giving 12.34万; 1,234,567 gives 123.4万. From 1000万 upward only
                // the integer is kept.
                long tempWAN = WAN;
                long part1 = score / tempWAN;
                long tempYu = score % tempWAN;
                long part2 = tempYu / (tempWAN / 10);
                long part3 = (tempYu / (tempWAN / 100)) % 10;
                long part4 = (tempYu / (tempWAN / 1000)) % 10;

                if (part1 >= 1000)
                {
                    return string.Format("{0}万", part1);
                }
                else if (part1 >= 100)
                {
                    return string.Format("{0}.{1}万", part1, part2);
                }
                else if (part1 >= 10)
                {
                    return string.Format("{0}.{1}{2}万", part1, part2, part3);
                }
                else
                {
                    return string.Format("{0}.{1}{2}{3}万", part1, part2, part3, part4);
                }
            }
            else
            {
                return string.Format("{0}", score);
            }
        }

        //榔头倍率数值
        public static string HammerMult2Str(long score)
        {
            long YI = 100000000;
            long WAN = 10000;

            // Shows at most two truncated decimals and drops zero ones: 150,000,000 gives 1.5亿 and
            // 100,000,000 gives 1亿. A zero first decimal drops both decimals, so 105,000,000 gives
            // 1亿.
            if (YI <= score)
            {
                long tempYI = YI;
                long part1 = score / tempYI;
                long tempYu = score % tempYI;
                long part2 = tempYu / (tempYI / 10);
                long part3 = (tempYu / (tempYI / 100)) % 10;

                if (0 < part2 && 0 < part3)
                {
                    return string.Format("{0}.{1}{2}亿", part1, part2, part3);
                }
                else if (0 < part2)
                {
                    return string.Format("{0}.{1}亿", part1, part2);
                }
                else
                {
                    return string.Format("{0}亿", part1);
                }
            }
            else if (WAN <= score)
            {
                // Same rule for 万 from 10,000: 15,000 gives 1.5万 and 12,345 gives 1.23万.
                long tempWAN = WAN;
                long part1 = score / tempWAN;
                long tempYu = score % tempWAN;
                long part2 = tempYu / (tempWAN / 10);
                long part3 = (tempYu / (tempWAN / 100)) % 10;

                if (0 < part2 && 0 < part3)
                {
                    return string.Format("{0}.{1}{2}万", part1, part2, part3);
                }
                else if (0 < part2)
                {
                    return string.Format("{0}.{1}万", part1, part2);
                }
                else
                {
                    return string.Format("{0}万", part1);
                }
            }
            else
            {
                return string.Format("{0}", score);
            }
        }

        //得分动画数值
        public static string Number2UITextStr(long number)
        {
            List<int> orderList = new List<int>();
            string str = "";
            int ge = 0;

            long countV = number;
            // Collects digits least significant first. The do-while runs at least once, so 0 still
            // yields one digit. Count is then the digit count, and index k holds the digit for
            // 10^k.
            do
            {
                ge = (int)(countV % 10);
                orderList.Add(ge);
                countV = countV / 10;
            } while (countV > 0);

            //不会超过12，亿显示
            if (orderList.Count >= 9)
            {
                // With 12 or more digits, the digits from index 8 upward are printed, which is the
                // whole number of 亿; 123,456,789,012 gives sprites 1, 2, 3, 4, then 亿.
                if(orderList.Count >= 12)
                {
                    for (int i = orderList.Count; i >= 9; i--)
                    {
                        str += string.Format("<sprite={0}>", (orderList[i-1]));
                    }
                }
                else
                {
                    // With 9 to 11 digits, up to four digits are printed from the top. When i is
                    // 8, the first digit below 亿, sprite 10 is inserted before that digit, or the
                    // loop stops if the digit is 0. For 123,456,789 this yields 1, sprite 10, 2,
                    // 3, 4, then 亿; for 102,345,678 it stops after 1.
                    for (int i = orderList.Count; i >= orderList.Count-3; i--)
                    {
                        if (8 == i)
                        {
                            if (orderList[i - 1] == 0)
                            {
                                break;
                            }
                            str += "<sprite=10>";
                        }
                        
                        str += string.Format("<sprite={0}>", (orderList[i-1]));
                    }
                }

                //“亿”
                str += "<sprite=14>";
            }
            else if (orderList.Count >= 7)
            {
                // Same scheme around 万 for 7 and 8 digits: 1,234,567 yields 1, 2, 3, sprite 10, 4,
                // then 万. With 8 digits i stops at 5, so 12,345,678 yields 1234 and 万 with no
                // sprite 10.
                for (int i = orderList.Count; i >= orderList.Count - 3; i--)
                {
                    if (4 == i)
                    {
                        if (orderList[i - 1] == 0)
                        {
                            break;
                        }
                        str += "<sprite=10>";
                    }
                    
                    str += string.Format("<sprite={0}>", (orderList[i - 1]));
                }

                //“万”
                str += "<sprite=13>";
            }
            else
            {
                // With up to six digits, every digit is printed, most significant first, with no
                // unit.
                for (int i = orderList.Count - 1; i >= 0; i--)
                {
                    str += string.Format("<sprite={0}>", (orderList[i]));
                }
            }

            return str;
        }

        //数值大小变量描述
        public static string Number2Str(long score)
        {
            long YI = 100000000;
            long WAN = 10000;

            if (YI <= score)
            {
                // Whole units only, truncated: 250,000,000 gives 2亿 and 19,999 gives 1万.
                return string.Format("{0}亿", score / YI);
            }
            else if (WAN <= score)
            {
                return string.Format("{0}万", score / WAN);
            }
            else
            {
                return string.Format("{0}", score);
            }
        }

        //倍率数值
        public static string MultNum2UITextStr(long multNum)
        {
            List<int> orderList = new List<int>();
            // Starts with sprite 12 and ends with the 倍 sprite, so 25 gives sprites 12, 2, 5 and
            // 11.
            string str = "<sprite=12>";
            int ge = 0;

            long countV = multNum;
            do
            {
                ge = (int)(countV % 10);
                orderList.Add(ge);
                countV = countV / 10;
            } while (countV > 0);

            for (int i = orderList.Count - 1; i >= 0; i--)
            {
                str += string.Format("<sprite={0}>", (orderList[i]));
            }

            //“倍”
            str += "<sprite=11>";

            return str;
        }

        //无绿框倍率
        public static string BasicNum2UITextStr(long multNum)
        {
            // Same digit sprites as MultNum2UITextStr but without the leading and trailing
            // sprites; 0 gives a single sprite 0.
            List<int> orderList = new List<int>();
            string str = "";
            int ge = 0;

            long countV = multNum;
            do
            {
                ge = (int)(countV % 10);
                orderList.Add(ge);
                countV = countV / 10;
            } while (countV > 0);

            for (int i = orderList.Count - 1; i >= 0; i--)
            {
                str += string.Format("<sprite={0}>", (orderList[i]));
            }

            return str;
        }

        //字符串长度处理
        public static string Str2LimitLenthStr(string orgStr, int limitL)
        {
            // A string of exactly limitL characters is cut as well, so "abcde" with limit 5
            // becomes "ab......". A limitL below 3 makes the Substring length negative and throws,
            // as does a null orgStr.
            if (orgStr.Length >= limitL)
            {
                return orgStr.Substring(0, limitL-3) + "......";
            }
            return orgStr;
        }
    }
}
