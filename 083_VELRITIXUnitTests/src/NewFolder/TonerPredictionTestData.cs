/*
 * Builds four fixed reading series for toner-level prediction tests. Each series is a list of
 * (timestamp, level) tuples, listed newest first, returned in a KeyValuePair whose Key is a
 * message string paired with that series. All four methods are static, share no state and build a
 * new list on every call, so they can be called in any order and a caller can change a returned
 * list without affecting later calls. Timestamps are parsed as month/day/year with the invariant
 * culture, so they come out the same under any machine culture. Read oldest to newest, levels fall
 * and now and then climb back to 99 or 100.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace VELRITIX.UnitTests.TonerPrediction
{
    /// <summary>
    /// Has no fields, and all four methods are static, so it is used without an instance. Each
    /// method hands back both parts of a test case in one value: the Key carries the text and the
    /// Value carries the readings. Levels are stored as UInt16 and stay between 0 and 100 in every
    /// list below.
    /// </summary>
    public class TonerPredictionTestData
    {
        /// <summary>
        /// Builds the smallest series: six readings, all at level 0, running from 11/21/2014 8:36
        /// to 10/9/2015 7:06, about 322 days. Because the level never changes, no pair of
        /// neighbouring readings shows a rise when read oldest to newest. The key's text reports 0
        /// replacements found against a stated minimum of 3, which matches the absence of any rise.
        /// </summary>
        public static KeyValuePair<string, List<Tuple<DateTime, UInt16>>> GetHpTestData()
        {
            // A new list is made on each call, so two calls never share an instance. The empty
            // collection initializer adds nothing, so Count starts at 0 and grows one Add at a
            // time in the written order. That puts the newest reading at index 0 and the oldest at
            // the end.
            List<Tuple<DateTime, UInt16>> testData = new List<Tuple<DateTime, UInt16>> { };
            // The invariant culture reads the date as month/day/year, so this is 9 October 2015,
            // not 10 September. The next line shows why the fixed culture matters: under a
            // day-first culture, "6/18/2015" would throw FormatException because 18 is not a valid
            // month. No seconds are given, so they parse as zero, and with no offset in the text
            // the resulting DateTime has Unspecified kind.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("10/9/2015 7:06", CultureInfo.InvariantCulture), (UInt16)0));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("6/18/2015 15:32", CultureInfo.InvariantCulture), (UInt16)0));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4/13/2015 7:05", CultureInfo.InvariantCulture), (UInt16)0));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3/6/2015 8:52", CultureInfo.InvariantCulture), (UInt16)0));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/20/2015 8:53", CultureInfo.InvariantCulture), (UInt16)0));
            // This is the oldest reading and the last item in the list. With all six levels at 0,
            // the difference between any two neighbouring readings is 0, so the series contains no
            // step upward anywhere.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11/21/2014 8:36", CultureInfo.InvariantCulture), (UInt16)0));
            // The key is a string literal and is not computed from the list. Editing the readings
            // above leaves the key text unchanged, so the readings and the text must be kept in
            // step by hand. Here the text states that at least 3 replacements are needed and 0
            // were identified.
            return new KeyValuePair<string, List<Tuple<DateTime, UInt16>>>("There is not enough toner replacement for analysis. At least 3 toner replacements are needed; only 0 toner replacement(s) were identified.", testData);
        }

        /// <summary>
        /// Builds the longest series, with readings from 11/20/2014 21:32 up to 6/2/2015 8:43,
        /// often several per day. Read oldest to newest, the level falls by one to a few points per
        /// reading and climbs to exactly 100 six times, so the six cycles are separated by those
        /// climbs. Unlike the other three methods, this one returns an empty string as its key
        /// rather than a message naming a count.
        /// </summary>
        public static KeyValuePair<string, List<Tuple<DateTime, UInt16>>> GetJalrovikTestData()
        {
            // Entries are added newest first, so Value[0] is the 8:43 reading at level 66 and the
            // final item is the 11/20/2014 21:32 reading at level 74. Neither end of the list sits
            // at 100, so the series starts and ends partway through a cycle.
            List<Tuple<DateTime, UInt16>> testData = new List<Tuple<DateTime, UInt16>> { };
            // Month, day and year are separated by " / " with spaces around each slash. The
            // invariant-culture parser tolerates that inner white space, so this string still
            // yields 2 June 2015 at 8:43, the same value as "6/2/2015 8:43".
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("6 / 2 / 2015 8:43", CultureInfo.InvariantCulture), (UInt16)66));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("6 / 2 / 2015 4:33", CultureInfo.InvariantCulture), (UInt16)67));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("6 / 1 / 2015 14:27", CultureInfo.InvariantCulture), (UInt16)68));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("6 / 1 / 2015 9:17", CultureInfo.InvariantCulture), (UInt16)69));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 31 / 2015 23:50", CultureInfo.InvariantCulture), (UInt16)71));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 31 / 2015 3:03", CultureInfo.InvariantCulture), (UInt16)72));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 30 / 2015 19:52", CultureInfo.InvariantCulture), (UInt16)73));
            // Several strings from here down end in one or two trailing spaces, as after "6:28"
            // here. DateTime.Parse with only a format provider allows leading and trailing white
            // space, so the padded text gives the same DateTime as the trimmed text.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 30 / 2015 6:28 ", CultureInfo.InvariantCulture), (UInt16)74));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 30 / 2015 0:15 ", CultureInfo.InvariantCulture), (UInt16)75));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 29 / 2015 13:52", CultureInfo.InvariantCulture), (UInt16)76));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 29 / 2015 3:28 ", CultureInfo.InvariantCulture), (UInt16)77));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 28 / 2015 17:01", CultureInfo.InvariantCulture), (UInt16)78));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 28 / 2015 7:37 ", CultureInfo.InvariantCulture), (UInt16)79));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 27 / 2015 16:05", CultureInfo.InvariantCulture), (UInt16)80));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 27 / 2015 6:35 ", CultureInfo.InvariantCulture), (UInt16)81));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 27 / 2015 0:23 ", CultureInfo.InvariantCulture), (UInt16)82));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 26 / 2015 10:47", CultureInfo.InvariantCulture), (UInt16)83));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 26 / 2015 0:19 ", CultureInfo.InvariantCulture), (UInt16)84));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 25 / 2015 9:26 ", CultureInfo.InvariantCulture), (UInt16)85));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 25 / 2015 5:11 ", CultureInfo.InvariantCulture), (UInt16)86));
            // Read oldest to newest, the level steps from 86 to 88 over this stretch, skipping 87.
            // Steps in this series are not always exactly one point.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 24 / 2015 22:59", CultureInfo.InvariantCulture), (UInt16)88));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 24 / 2015 8:37 ", CultureInfo.InvariantCulture), (UInt16)89));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 23 / 2015 22:18", CultureInfo.InvariantCulture), (UInt16)90));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 23 / 2015 5:52 ", CultureInfo.InvariantCulture), (UInt16)91));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 22 / 2015 21:41", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 22 / 2015 12:21", CultureInfo.InvariantCulture), (UInt16)93));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 21 / 2015 23:19", CultureInfo.InvariantCulture), (UInt16)94));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 21 / 2015 7:48 ", CultureInfo.InvariantCulture), (UInt16)95));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 20 / 2015 16:28", CultureInfo.InvariantCulture), (UInt16)96));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 20 / 2015 11:14", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 19 / 2015 21:37", CultureInfo.InvariantCulture), (UInt16)98));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 19 / 2015 5:58 ", CultureInfo.InvariantCulture), (UInt16)99));
            // This 100 at 15:16 ends the newest cycle's climb. From here to the newest reading at
            // 6/2 8:43, the level falls from 100 to 66, a drop of 34 points over about 14.7 days,
            // or roughly 2.3 points per day.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 18 / 2015 15:16", CultureInfo.InvariantCulture), (UInt16)100));
            // Read upward in time, this line and the one above form a climb. The level is 5 at
            // 6:51, then 100 at 15:16 the same day, 8 h 25 min later. The two readings before it,
            // 6 and then 5, are the lowest levels in this cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 18 / 2015 6:51 ", CultureInfo.InvariantCulture), (UInt16)5));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 17 / 2015 21:24", CultureInfo.InvariantCulture), (UInt16)6));
            // No readings exist between 5/5 4:16 (level 7) and 5/17 21:24 (level 6), a gap of 12
            // days 17 h 8 min. Over that gap the level drops by only 1 point, far less than the
            // roughly 2 points per day seen elsewhere in this list.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 5 / 2015 4:16  ", CultureInfo.InvariantCulture), (UInt16)7));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 4 / 2015 23:02 ", CultureInfo.InvariantCulture), (UInt16)8));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 4 / 2015 3:25  ", CultureInfo.InvariantCulture), (UInt16)10));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 4 / 2015 0:20  ", CultureInfo.InvariantCulture), (UInt16)11));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 3 / 2015 7:38  ", CultureInfo.InvariantCulture), (UInt16)12));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 3 / 2015 0:26  ", CultureInfo.InvariantCulture), (UInt16)13));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 2 / 2015 10:56 ", CultureInfo.InvariantCulture), (UInt16)14));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 2 / 2015 2:41  ", CultureInfo.InvariantCulture), (UInt16)15));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 1 / 2015 22:25 ", CultureInfo.InvariantCulture), (UInt16)18));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 1 / 2015 4:42  ", CultureInfo.InvariantCulture), (UInt16)19));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 1 / 2015 0:32  ", CultureInfo.InvariantCulture), (UInt16)21));
            // Read oldest to newest, the level goes from 23 here to 21 and then 19 within a day. A
            // drop of two points between neighbouring readings is common in this series, so a
            // single step alone does not show a gap in the data.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 30 / 2015 4:33 ", CultureInfo.InvariantCulture), (UInt16)23));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 29 / 2015 23:17", CultureInfo.InvariantCulture), (UInt16)26));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 29 / 2015 7:41 ", CultureInfo.InvariantCulture), (UInt16)27));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 28 / 2015 22:12", CultureInfo.InvariantCulture), (UInt16)29));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 28 / 2015 10:47", CultureInfo.InvariantCulture), (UInt16)30));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 28 / 2015 2:26 ", CultureInfo.InvariantCulture), (UInt16)32));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 27 / 2015 23:21", CultureInfo.InvariantCulture), (UInt16)35));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 27 / 2015 5:26 ", CultureInfo.InvariantCulture), (UInt16)36));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 26 / 2015 23:09", CultureInfo.InvariantCulture), (UInt16)38));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 26 / 2015 8:43 ", CultureInfo.InvariantCulture), (UInt16)39));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 25 / 2015 22:22", CultureInfo.InvariantCulture), (UInt16)43));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 25 / 2015 8:58 ", CultureInfo.InvariantCulture), (UInt16)44));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 25 / 2015 4:49 ", CultureInfo.InvariantCulture), (UInt16)45));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 24 / 2015 21:36", CultureInfo.InvariantCulture), (UInt16)48));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 24 / 2015 3:39 ", CultureInfo.InvariantCulture), (UInt16)50));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 24 / 2015 0:34 ", CultureInfo.InvariantCulture), (UInt16)51));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 23 / 2015 12:43", CultureInfo.InvariantCulture), (UInt16)52));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 23 / 2015 0:18 ", CultureInfo.InvariantCulture), (UInt16)54));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 22 / 2015 2:57 ", CultureInfo.InvariantCulture), (UInt16)55));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 21 / 2015 15:39", CultureInfo.InvariantCulture), (UInt16)56));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 21 / 2015 6:09 ", CultureInfo.InvariantCulture), (UInt16)57));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 20 / 2015 23:05", CultureInfo.InvariantCulture), (UInt16)58));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 20 / 2015 12:42", CultureInfo.InvariantCulture), (UInt16)59));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 20 / 2015 4:18 ", CultureInfo.InvariantCulture), (UInt16)60));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 19 / 2015 23:04", CultureInfo.InvariantCulture), (UInt16)62));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 19 / 2015 5:25 ", CultureInfo.InvariantCulture), (UInt16)63));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 18 / 2015 23:09", CultureInfo.InvariantCulture), (UInt16)64));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 18 / 2015 8:37 ", CultureInfo.InvariantCulture), (UInt16)65));
            // Here the level is 66 on 4/17 13:51, the same as the newest reading in the list; the
            // stretch from 4/6 to 5/18 passes through every level that the newest cycle reaches.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 17 / 2015 13:51", CultureInfo.InvariantCulture), (UInt16)66));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 17 / 2015 5:30", CultureInfo.InvariantCulture), (UInt16)67));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 17 / 2015 2:24", CultureInfo.InvariantCulture), (UInt16)68));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 16 / 2015 21:11", CultureInfo.InvariantCulture), (UInt16)69));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 16 / 2015 3:15", CultureInfo.InvariantCulture), (UInt16)70));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 15 / 2015 21:56", CultureInfo.InvariantCulture), (UInt16)71));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 15 / 2015 6:18", CultureInfo.InvariantCulture), (UInt16)72));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 15 / 2015 2:03", CultureInfo.InvariantCulture), (UInt16)73));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 15 / 2015 0:01", CultureInfo.InvariantCulture), (UInt16)74));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 14 / 2015 5:23", CultureInfo.InvariantCulture), (UInt16)75));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 13 / 2015 18:58", CultureInfo.InvariantCulture), (UInt16)76));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 13 / 2015 11:43", CultureInfo.InvariantCulture), (UInt16)77));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 13 / 2015 5:26", CultureInfo.InvariantCulture), (UInt16)78));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 13 / 2015 2:12", CultureInfo.InvariantCulture), (UInt16)79));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 12 / 2015 21:03", CultureInfo.InvariantCulture), (UInt16)80));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 12 / 2015 10:46", CultureInfo.InvariantCulture), (UInt16)81));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 12 / 2015 6:40", CultureInfo.InvariantCulture), (UInt16)82));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 11 / 2015 22:26", CultureInfo.InvariantCulture), (UInt16)84));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 10 / 2015 20:41", CultureInfo.InvariantCulture), (UInt16)87));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 10 / 2015 10:01", CultureInfo.InvariantCulture), (UInt16)88));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 10 / 2015 5:47", CultureInfo.InvariantCulture), (UInt16)89));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 10 / 2015 3:41", CultureInfo.InvariantCulture), (UInt16)90));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 9 / 2015 22:33", CultureInfo.InvariantCulture), (UInt16)91));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 9 / 2015 6:53", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 8 / 2015 20:05", CultureInfo.InvariantCulture), (UInt16)94));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 8 / 2015 8:41", CultureInfo.InvariantCulture), (UInt16)95));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 7 / 2015 23:20", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 7 / 2015 3:32", CultureInfo.InvariantCulture), (UInt16)98));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 6 / 2015 11:57", CultureInfo.InvariantCulture), (UInt16)99));
            // The cycle that starts with this 100 at 4/6 5:41 ends with the next climb at 5/18
            // 15:16, 42 days 9 h 35 min later. Over that span the level falls from 100 to 5.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 6 / 2015 5:41", CultureInfo.InvariantCulture), (UInt16)100));
            // Second-newest climb: the level is 5 at 3:37, then 100 at 5:41, 2 h 4 min later. Just
            // before it, the readings of 8 at 4/2 3:23 and 6 at 4/6 1:34 are 3 days 22 h 11 min
            // apart, a sparse stretch near the bottom of the cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 6 / 2015 3:37", CultureInfo.InvariantCulture), (UInt16)5));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 6 / 2015 1:34", CultureInfo.InvariantCulture), (UInt16)6));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 2 / 2015 3:23", CultureInfo.InvariantCulture), (UInt16)8));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 2 / 2015 0:17", CultureInfo.InvariantCulture), (UInt16)10));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 1 / 2015 5:20", CultureInfo.InvariantCulture), (UInt16)11));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("4 / 1 / 2015 0:03", CultureInfo.InvariantCulture), (UInt16)12));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 31 / 2015 0:02", CultureInfo.InvariantCulture), (UInt16)15));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 30 / 2015 7:56", CultureInfo.InvariantCulture), (UInt16)16));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 29 / 2015 20:22", CultureInfo.InvariantCulture), (UInt16)18));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 29 / 2015 0:49", CultureInfo.InvariantCulture), (UInt16)19));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 28 / 2015 23:48", CultureInfo.InvariantCulture), (UInt16)20));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 28 / 2015 8:20", CultureInfo.InvariantCulture), (UInt16)21));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 28 / 2015 3:05", CultureInfo.InvariantCulture), (UInt16)22));
            // The timestamp "0:00" parses as exactly midnight on 3/28, so this reading lands on a
            // day boundary. It still sorts after the 3/27 0:46 reading below and before the 3:05
            // reading above.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 28 / 2015 0:00", CultureInfo.InvariantCulture), (UInt16)23));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 27 / 2015 0:46", CultureInfo.InvariantCulture), (UInt16)26));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 26 / 2015 9:16", CultureInfo.InvariantCulture), (UInt16)27));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 25 / 2015 17:38", CultureInfo.InvariantCulture), (UInt16)29));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 24 / 2015 15:26", CultureInfo.InvariantCulture), (UInt16)30));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 24 / 2015 1:52", CultureInfo.InvariantCulture), (UInt16)32));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 23 / 2015 21:46", CultureInfo.InvariantCulture), (UInt16)33));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 23 / 2015 10:14", CultureInfo.InvariantCulture), (UInt16)34));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 22 / 2015 23:45", CultureInfo.InvariantCulture), (UInt16)37));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 22 / 2015 3:10", CultureInfo.InvariantCulture), (UInt16)38));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 22 / 2015 0:03", CultureInfo.InvariantCulture), (UInt16)39));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 21 / 2015 3:28", CultureInfo.InvariantCulture), (UInt16)41));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 20 / 2015 11:59", CultureInfo.InvariantCulture), (UInt16)42));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 20 / 2015 1:25", CultureInfo.InvariantCulture), (UInt16)44));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 19 / 2015 18:08", CultureInfo.InvariantCulture), (UInt16)45));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 19 / 2015 1:27", CultureInfo.InvariantCulture), (UInt16)46));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 18 / 2015 14:02", CultureInfo.InvariantCulture), (UInt16)47));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 18 / 2015 8:48", CultureInfo.InvariantCulture), (UInt16)48));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 18 / 2015 1:33", CultureInfo.InvariantCulture), (UInt16)49));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 18 / 2015 0:31", CultureInfo.InvariantCulture), (UInt16)50));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 16 / 2015 20:25", CultureInfo.InvariantCulture), (UInt16)52));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 16 / 2015 7:33", CultureInfo.InvariantCulture), (UInt16)53));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 16 / 2015 4:23", CultureInfo.InvariantCulture), (UInt16)54));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 15 / 2015 21:13", CultureInfo.InvariantCulture), (UInt16)56));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 15 / 2015 4:43", CultureInfo.InvariantCulture), (UInt16)57));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 14 / 2015 21:28", CultureInfo.InvariantCulture), (UInt16)58));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 14 / 2015 3:58", CultureInfo.InvariantCulture), (UInt16)60));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 13 / 2015 21:48", CultureInfo.InvariantCulture), (UInt16)61));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 13 / 2015 5:51", CultureInfo.InvariantCulture), (UInt16)62));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 12 / 2015 22:39", CultureInfo.InvariantCulture), (UInt16)64));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 12 / 2015 6:22", CultureInfo.InvariantCulture), (UInt16)65));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 12 / 2015 3:15", CultureInfo.InvariantCulture), (UInt16)66));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 12 / 2015 0:11", CultureInfo.InvariantCulture), (UInt16)67));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 11 / 2015 5:56", CultureInfo.InvariantCulture), (UInt16)68));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 11 / 2015 3:45", CultureInfo.InvariantCulture), (UInt16)69));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 10 / 2015 20:32", CultureInfo.InvariantCulture), (UInt16)70));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 10 / 2015 2:43", CultureInfo.InvariantCulture), (UInt16)72));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 9 / 2015 20:33", CultureInfo.InvariantCulture), (UInt16)73));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 9 / 2015 4:57", CultureInfo.InvariantCulture), (UInt16)74));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 8 / 2015 23:49", CultureInfo.InvariantCulture), (UInt16)76));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 8 / 2015 5:15", CultureInfo.InvariantCulture), (UInt16)77));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 7 / 2015 23:05", CultureInfo.InvariantCulture), (UInt16)79));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 7 / 2015 8:40", CultureInfo.InvariantCulture), (UInt16)80));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 7 / 2015 5:35", CultureInfo.InvariantCulture), (UInt16)81));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 7 / 2015 3:32", CultureInfo.InvariantCulture), (UInt16)82));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 6 / 2015 4:42", CultureInfo.InvariantCulture), (UInt16)84));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 5 / 2015 19:23", CultureInfo.InvariantCulture), (UInt16)86));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 5 / 2015 7:43", CultureInfo.InvariantCulture), (UInt16)87));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 5 / 2015 1:30", CultureInfo.InvariantCulture), (UInt16)88));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 4 / 2015 19:21", CultureInfo.InvariantCulture), (UInt16)90));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 4 / 2015 6:18", CultureInfo.InvariantCulture), (UInt16)91));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 3 / 2015 22:03", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 3 / 2015 6:23", CultureInfo.InvariantCulture), (UInt16)93));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 2 / 2015 18:56", CultureInfo.InvariantCulture), (UInt16)95));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 2 / 2015 7:12", CultureInfo.InvariantCulture), (UInt16)96));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 2 / 2015 5:06", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 2 / 2015 0:59", CultureInfo.InvariantCulture), (UInt16)98));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 1 / 2015 20:52", CultureInfo.InvariantCulture), (UInt16)99));
            // This 100 at 3/1 8:27 starts a cycle that runs to the next climb at 4/6 5:41. That is
            // 35 days 21 h 14 min, during which the level falls from 100 to 5.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 1 / 2015 8:27", CultureInfo.InvariantCulture), (UInt16)100));
            // Climb: the level is 5 at 4:19, then 100 at 8:27, 4 h 8 min later. Below this line,
            // the reading of 6 at 3:17 comes 6 days 3 h 43 min after the reading of 9 at 2/22
            // 23:34. This is another long gap close to the bottom of a cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 1 / 2015 4:19", CultureInfo.InvariantCulture), (UInt16)5));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 1 / 2015 3:17", CultureInfo.InvariantCulture), (UInt16)6));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 22 / 2015 23:34", CultureInfo.InvariantCulture), (UInt16)9));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 22 / 2015 2:31", CultureInfo.InvariantCulture), (UInt16)10));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 21 / 2015 19:17", CultureInfo.InvariantCulture), (UInt16)11));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 21 / 2015 9:17", CultureInfo.InvariantCulture), (UInt16)12));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 20 / 2015 22:58", CultureInfo.InvariantCulture), (UInt16)14));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 20 / 2015 6:19", CultureInfo.InvariantCulture), (UInt16)16));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 20 / 2015 4:11", CultureInfo.InvariantCulture), (UInt16)17));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 19 / 2015 20:56", CultureInfo.InvariantCulture), (UInt16)18));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 19 / 2015 2:55", CultureInfo.InvariantCulture), (UInt16)19));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 18 / 2015 16:22", CultureInfo.InvariantCulture), (UInt16)20));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 18 / 2015 5:50", CultureInfo.InvariantCulture), (UInt16)22));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 17 / 2015 23:33", CultureInfo.InvariantCulture), (UInt16)23));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 17 / 2015 8:56", CultureInfo.InvariantCulture), (UInt16)24));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 17 / 2015 3:43", CultureInfo.InvariantCulture), (UInt16)25));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 16 / 2015 22:31", CultureInfo.InvariantCulture), (UInt16)27));
            // Read oldest to newest, the level drops from 31 at 2/16 2:09 to 27 at 22:31, four
            // points within one day. This is one of the larger single steps in this cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 16 / 2015 2:09", CultureInfo.InvariantCulture), (UInt16)31));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 14 / 2015 22:48", CultureInfo.InvariantCulture), (UInt16)33));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 14 / 2015 0:45", CultureInfo.InvariantCulture), (UInt16)36));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 13 / 2015 9:59", CultureInfo.InvariantCulture), (UInt16)37));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 12 / 2015 21:10", CultureInfo.InvariantCulture), (UInt16)39));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 12 / 2015 4:24", CultureInfo.InvariantCulture), (UInt16)40));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 12 / 2015 0:08", CultureInfo.InvariantCulture), (UInt16)41));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 11 / 2015 8:16", CultureInfo.InvariantCulture), (UInt16)42));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 10 / 2015 19:36", CultureInfo.InvariantCulture), (UInt16)43));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 10 / 2015 10:11", CultureInfo.InvariantCulture), (UInt16)44));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 9 / 2015 23:44", CultureInfo.InvariantCulture), (UInt16)46));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 9 / 2015 7:07", CultureInfo.InvariantCulture), (UInt16)47));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 8 / 2015 22:44", CultureInfo.InvariantCulture), (UInt16)49));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 7 / 2015 22:55", CultureInfo.InvariantCulture), (UInt16)51));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 7 / 2015 8:26", CultureInfo.InvariantCulture), (UInt16)52));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 7 / 2015 2:10", CultureInfo.InvariantCulture), (UInt16)53));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 6 / 2015 23:02", CultureInfo.InvariantCulture), (UInt16)54));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 5 / 2015 18:20", CultureInfo.InvariantCulture), (UInt16)57));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 5 / 2015 6:08", CultureInfo.InvariantCulture), (UInt16)58));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 4 / 2015 17:09", CultureInfo.InvariantCulture), (UInt16)60));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 3 / 2015 21:41", CultureInfo.InvariantCulture), (UInt16)64));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 3 / 2015 11:04", CultureInfo.InvariantCulture), (UInt16)65));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 2 / 2015 10:50", CultureInfo.InvariantCulture), (UInt16)69));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 2 / 2015 2:58", CultureInfo.InvariantCulture), (UInt16)71));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 1 / 2015 22:31", CultureInfo.InvariantCulture), (UInt16)73));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("2 / 1 / 2015 2:28", CultureInfo.InvariantCulture), (UInt16)75));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 31 / 2015 12:48", CultureInfo.InvariantCulture), (UInt16)77));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 31 / 2015 10:45", CultureInfo.InvariantCulture), (UInt16)78));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 31 / 2015 0:14", CultureInfo.InvariantCulture), (UInt16)80));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 30 / 2015 5:21", CultureInfo.InvariantCulture), (UInt16)81));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 29 / 2015 23:01", CultureInfo.InvariantCulture), (UInt16)83));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 29 / 2015 4:21", CultureInfo.InvariantCulture), (UInt16)84));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 29 / 2015 2:17", CultureInfo.InvariantCulture), (UInt16)85));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 28 / 2015 16:58", CultureInfo.InvariantCulture), (UInt16)86));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 28 / 2015 5:19", CultureInfo.InvariantCulture), (UInt16)87));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 28 / 2015 2:10", CultureInfo.InvariantCulture), (UInt16)88));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 28 / 2015 0:06", CultureInfo.InvariantCulture), (UInt16)89));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 27 / 2015 8:24", CultureInfo.InvariantCulture), (UInt16)90));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 27 / 2015 6:20", CultureInfo.InvariantCulture), (UInt16)91));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 26 / 2015 21:44", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 26 / 2015 7:13", CultureInfo.InvariantCulture), (UInt16)93));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 26 / 2015 6:11", CultureInfo.InvariantCulture), (UInt16)94));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 25 / 2015 23:53", CultureInfo.InvariantCulture), (UInt16)96));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 25 / 2015 10:26", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 24 / 2015 19:56", CultureInfo.InvariantCulture), (UInt16)99));
            // This 100 at 1/24 6:25 opens a cycle that ends at 3/1 8:27, 36 days 2 h 2 min later.
            // Both ends of that cycle are exact climbs to 100.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 24 / 2015 6:25", CultureInfo.InvariantCulture), (UInt16)100));
            // Climb: the level is 6 at 2:18, then 100 at 6:25, 4 h 7 min later. The level here is
            // 6, not the 5 recorded on 1/21 9:24 below it. So just before this climb the series
            // rises by one point, from 5 to 6. The level between climbs is therefore not strictly
            // falling.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 24 / 2015 2:18", CultureInfo.InvariantCulture), (UInt16)6));
            // In time order the readings go 6 at 1/21 8:21, then 5 at 9:24, then 6 at 1/24 2:18.
            // The 5 here is a one-point dip sitting between two readings of 6.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 21 / 2015 9:24", CultureInfo.InvariantCulture), (UInt16)5));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 21 / 2015 8:21", CultureInfo.InvariantCulture), (UInt16)6));
            // Between 1/16 18:47 (level 7) and 1/21 8:21 (level 6) there is a gap of 4 days 13 h
            // 34 min with only a one-point change. This flat stretch is near the bottom of the
            // cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 16 / 2015 18:47", CultureInfo.InvariantCulture), (UInt16)7));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 16 / 2015 13:33", CultureInfo.InvariantCulture), (UInt16)8));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 16 / 2015 3:06", CultureInfo.InvariantCulture), (UInt16)10));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 15 / 2015 16:44", CultureInfo.InvariantCulture), (UInt16)12));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 15 / 2015 8:25", CultureInfo.InvariantCulture), (UInt16)13));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 15 / 2015 2:11", CultureInfo.InvariantCulture), (UInt16)14));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 14 / 2015 7:55", CultureInfo.InvariantCulture), (UInt16)15));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 14 / 2015 1:38", CultureInfo.InvariantCulture), (UInt16)16));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 13 / 2015 6:50", CultureInfo.InvariantCulture), (UInt16)17));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 12 / 2015 19:17", CultureInfo.InvariantCulture), (UInt16)19));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 12 / 2015 13:02", CultureInfo.InvariantCulture), (UInt16)20));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 12 / 2015 6:33", CultureInfo.InvariantCulture), (UInt16)21));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 12 / 2015 4:26", CultureInfo.InvariantCulture), (UInt16)22));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 11 / 2015 18:58", CultureInfo.InvariantCulture), (UInt16)23));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 11 / 2015 4:26", CultureInfo.InvariantCulture), (UInt16)24));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 10 / 2015 15:53", CultureInfo.InvariantCulture), (UInt16)25));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 10 / 2015 5:34", CultureInfo.InvariantCulture), (UInt16)27));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 10 / 2015 2:29", CultureInfo.InvariantCulture), (UInt16)28));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 9 / 2015 3:36", CultureInfo.InvariantCulture), (UInt16)29));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 8 / 2015 23:25", CultureInfo.InvariantCulture), (UInt16)30));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 8 / 2015 1:32", CultureInfo.InvariantCulture), (UInt16)31));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 7 / 2015 20:15", CultureInfo.InvariantCulture), (UInt16)32));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 7 / 2015 1:39", CultureInfo.InvariantCulture), (UInt16)34));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 6 / 2015 8:01", CultureInfo.InvariantCulture), (UInt16)35));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 6 / 2015 2:48", CultureInfo.InvariantCulture), (UInt16)36));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 5 / 2015 20:27", CultureInfo.InvariantCulture), (UInt16)37));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 5 / 2015 5:43", CultureInfo.InvariantCulture), (UInt16)38));
            // The list crosses a year boundary here. Readings go from 12/30/2014 15:56 at level 51
            // to 1/4/2015 23:14 at level 40. That is a gap of 5 days 7 h 18 min and a drop of 11
            // points with no readings in between. Because DateTime compares full dates, the
            // newest-first order still holds across the change of year.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 4 / 2015 23:14", CultureInfo.InvariantCulture), (UInt16)40));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 30 / 2014 15:56", CultureInfo.InvariantCulture), (UInt16)51));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 30 / 2014 12:52", CultureInfo.InvariantCulture), (UInt16)52));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 29 / 2014 22:05", CultureInfo.InvariantCulture), (UInt16)55));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 29 / 2014 10:35", CultureInfo.InvariantCulture), (UInt16)56));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 29 / 2014 4:20", CultureInfo.InvariantCulture), (UInt16)57));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 28 / 2014 21:01", CultureInfo.InvariantCulture), (UInt16)59));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 28 / 2014 4:26", CultureInfo.InvariantCulture), (UInt16)60));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 28 / 2014 1:21", CultureInfo.InvariantCulture), (UInt16)61));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 27 / 2014 18:06", CultureInfo.InvariantCulture), (UInt16)62));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 27 / 2014 7:46", CultureInfo.InvariantCulture), (UInt16)63));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 27 / 2014 0:28", CultureInfo.InvariantCulture), (UInt16)64));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 26 / 2014 4:37", CultureInfo.InvariantCulture), (UInt16)66));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 25 / 2014 23:21", CultureInfo.InvariantCulture), (UInt16)67));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 25 / 2014 10:51", CultureInfo.InvariantCulture), (UInt16)68));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 25 / 2014 6:38", CultureInfo.InvariantCulture), (UInt16)69));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 25 / 2014 4:34", CultureInfo.InvariantCulture), (UInt16)70));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 25 / 2014 0:24", CultureInfo.InvariantCulture), (UInt16)72));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 24 / 2014 5:15", CultureInfo.InvariantCulture), (UInt16)73));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 24 / 2014 2:09", CultureInfo.InvariantCulture), (UInt16)74));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 23 / 2014 20:56", CultureInfo.InvariantCulture), (UInt16)75));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 23 / 2014 5:23", CultureInfo.InvariantCulture), (UInt16)77));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 23 / 2014 3:20", CultureInfo.InvariantCulture), (UInt16)78));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 23 / 2014 0:05", CultureInfo.InvariantCulture), (UInt16)79));
            // Read oldest to newest, the level falls from 85 at 12/22 7:24 to 79 at 12/23 0:05.
            // That is 6 points in 16 h 41 min, a steeper drop than the one- or two-point steps on
            // either side.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 22 / 2014 7:24", CultureInfo.InvariantCulture), (UInt16)85));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 22 / 2014 5:18", CultureInfo.InvariantCulture), (UInt16)86));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 21 / 2014 18:57", CultureInfo.InvariantCulture), (UInt16)87));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 21 / 2014 8:56", CultureInfo.InvariantCulture), (UInt16)88));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 20 / 2014 22:10", CultureInfo.InvariantCulture), (UInt16)89));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 20 / 2014 4:13", CultureInfo.InvariantCulture), (UInt16)91));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 20 / 2014 2:02", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 19 / 2014 20:05", CultureInfo.InvariantCulture), (UInt16)93));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 19 / 2014 7:58", CultureInfo.InvariantCulture), (UInt16)94));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 19 / 2014 0:09", CultureInfo.InvariantCulture), (UInt16)96));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 18 / 2014 6:49", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 18 / 2014 3:42", CultureInfo.InvariantCulture), (UInt16)98));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 17 / 2014 5:23", CultureInfo.InvariantCulture), (UInt16)99));
            // This 100 at 12/17 0:10 starts a cycle that lasts until the climb at 1/24 6:25, 38
            // days 6 h 15 min later, the longest cycle in this list. The level falls from 100 to 5
            // over that cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 17 / 2014 0:10", CultureInfo.InvariantCulture), (UInt16)100));
            // This climb does not start near empty. The level is 66 at 12/16 6:15 and reaches 100
            // at 12/17 0:10, 17 h 55 min later. The five other climbs in this list start from 5 or
            // 6.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 16 / 2014 6:15", CultureInfo.InvariantCulture), (UInt16)66));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 16 / 2014 0:54", CultureInfo.InvariantCulture), (UInt16)68));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 15 / 2014 13:01", CultureInfo.InvariantCulture), (UInt16)69));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 15 / 2014 4:15", CultureInfo.InvariantCulture), (UInt16)71));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 14 / 2014 22:47", CultureInfo.InvariantCulture), (UInt16)73));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 14 / 2014 3:00", CultureInfo.InvariantCulture), (UInt16)74));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 13 / 2014 20:24", CultureInfo.InvariantCulture), (UInt16)75));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 13 / 2014 8:21", CultureInfo.InvariantCulture), (UInt16)76));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 13 / 2014 2:53", CultureInfo.InvariantCulture), (UInt16)77));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 12 / 2014 20:43", CultureInfo.InvariantCulture), (UInt16)78));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 12 / 2014 11:41", CultureInfo.InvariantCulture), (UInt16)79));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 11 / 2014 22:12", CultureInfo.InvariantCulture), (UInt16)82));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 11 / 2014 11:00", CultureInfo.InvariantCulture), (UInt16)83));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 11 / 2014 8:44", CultureInfo.InvariantCulture), (UInt16)84));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2014 23:46", CultureInfo.InvariantCulture), (UInt16)87));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2014 13:08", CultureInfo.InvariantCulture), (UInt16)88));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2014 9:55", CultureInfo.InvariantCulture), (UInt16)89));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2014 8:47", CultureInfo.InvariantCulture), (UInt16)90));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2014 6:38", CultureInfo.InvariantCulture), (UInt16)91));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2014 1:16", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 9 / 2014 18:57", CultureInfo.InvariantCulture), (UInt16)93));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 9 / 2014 12:42", CultureInfo.InvariantCulture), (UInt16)94));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 9 / 2014 7:21", CultureInfo.InvariantCulture), (UInt16)95));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2014 19:35", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2014 13:18", CultureInfo.InvariantCulture), (UInt16)98));
            // The 100 at 5:40 here follows a 5 at 1:26, a climb within 4 h 14 min. The cycle it
            // opens is the shortest here: 8 days 18 h 30 min to the next 100 at 12/17 0:10,
            // falling only as far as 66.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2014 5:40", CultureInfo.InvariantCulture), (UInt16)100));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2014 1:26", CultureInfo.InvariantCulture), (UInt16)5));
            // In time order, the readings around here are 24 (12/6 17:39), 6 (12/7 4:12), 22 (12/7
            // 7:27), 21 (12/8 0:22), 5 (1:26) and 100 (5:40). So the level dips to 6 and recovers
            // to 22 before falling from 21 to 5 within 1 h 4 min.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2014 0:22", CultureInfo.InvariantCulture), (UInt16)21));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 7 / 2014 7:27", CultureInfo.InvariantCulture), (UInt16)22));
            // This 6 at 12/7 4:12 sits between a 24 recorded about ten and a half hours earlier
            // and a 22 recorded about three hours later. The drop into it and the rise out of it
            // are both large.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 7 / 2014 4:12", CultureInfo.InvariantCulture), (UInt16)6));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 6 / 2014 17:39", CultureInfo.InvariantCulture), (UInt16)24));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 6 / 2014 2:49", CultureInfo.InvariantCulture), (UInt16)26));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 5 / 2014 22:23", CultureInfo.InvariantCulture), (UInt16)27));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 5 / 2014 3:05", CultureInfo.InvariantCulture), (UInt16)28));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 4 / 2014 12:20", CultureInfo.InvariantCulture), (UInt16)30));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 4 / 2014 2:28", CultureInfo.InvariantCulture), (UInt16)32));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 3 / 2014 11:35", CultureInfo.InvariantCulture), (UInt16)33));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 3 / 2014 2:36", CultureInfo.InvariantCulture), (UInt16)34));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 2 / 2014 22:15", CultureInfo.InvariantCulture), (UInt16)36));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 2 / 2014 9:15", CultureInfo.InvariantCulture), (UInt16)37));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 2 / 2014 3:09", CultureInfo.InvariantCulture), (UInt16)38));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 1 / 2014 23:54", CultureInfo.InvariantCulture), (UInt16)39));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 1 / 2014 3:30", CultureInfo.InvariantCulture), (UInt16)41));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 30 / 2014 23:11", CultureInfo.InvariantCulture), (UInt16)42));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 30 / 2014 11:08 ", CultureInfo.InvariantCulture), (UInt16)43));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 29 / 2014 22:04", CultureInfo.InvariantCulture), (UInt16)44));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 29 / 2014 8:57", CultureInfo.InvariantCulture), (UInt16)45));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 28 / 2014 23:19", CultureInfo.InvariantCulture), (UInt16)47));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 27 / 2014 19:55", CultureInfo.InvariantCulture), (UInt16)50));
            // Read oldest to newest, the level drops from 57 at 11/27 3:40 to 50 at 19:55. That is
            // 7 points in 16 h 15 min, one of the steepest drops in this series.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 27 / 2014 3:40", CultureInfo.InvariantCulture), (UInt16)57));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 26 / 2014 22:54", CultureInfo.InvariantCulture), (UInt16)58));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 26 / 2014 2:21", CultureInfo.InvariantCulture), (UInt16)59));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 25 / 2014 16:45", CultureInfo.InvariantCulture), (UInt16)60));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 25 / 2014 5:54", CultureInfo.InvariantCulture), (UInt16)61));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 25 / 2014 0:28", CultureInfo.InvariantCulture), (UInt16)63));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 24 / 2014 5:59", CultureInfo.InvariantCulture), (UInt16)64));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 23 / 2014 23:31", CultureInfo.InvariantCulture), (UInt16)65));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 23 / 2014 7:23", CultureInfo.InvariantCulture), (UInt16)66));
            // Another string with a trailing space after the time. Like the earlier ones, it
            // parses to the same value as the trimmed text.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 22 / 2014 22:48 ", CultureInfo.InvariantCulture), (UInt16)68));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 22 / 2014 9:34", CultureInfo.InvariantCulture), (UInt16)69));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 22 / 2014 5:07", CultureInfo.InvariantCulture), (UInt16)70));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 22 / 2014 1:58", CultureInfo.InvariantCulture), (UInt16)71));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 21 / 2014 8:36", CultureInfo.InvariantCulture), (UInt16)72));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 21 / 2014 1:52", CultureInfo.InvariantCulture), (UInt16)73));
            // This is the oldest reading: level 74 at 11/20/2014 21:32, the last item in the list.
            // Reading upward from here, the level falls to 5 by 12/8 1:26 before the first climb,
            // so the series opens partway through a cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 20 / 2014 21:32", CultureInfo.InvariantCulture), (UInt16)74));
            // The key is an empty string, while the other three methods give a message naming a
            // count. The list holds six climbs to 100, more than the minimum of 3 that those
            // messages state.
            return new KeyValuePair<string, List<Tuple<DateTime, UInt16>>>("", testData);
        }
        /// <summary>
        /// Builds a series from 11/19/2015 5:25 (level 93) to 1/20/2016 10:01 (level 32), listed
        /// newest first. Read oldest to newest, the level falls to 0 at 12/10 5:51 and then climbs
        /// to 99. After that it only falls or holds until the end of the list. So the list holds
        /// exactly one rise, and the key's text reports 1 replacement found.
        /// </summary>
        public static KeyValuePair<string, List<Tuple<DateTime, UInt16>>> GetBrotherTestData()
        {
            // A new list per call. Value[0] is the 1/20 10:01 reading at 32, and the last item is
            // the 11/19 5:25 reading at 93, so neither end of the series is at a peak.
            List<Tuple<DateTime, UInt16>> testData = new List<Tuple<DateTime, UInt16>> { };
            // From here down to the 1/4/2016 entries, the date text has the form "1/ 20 / 2016",
            // with no space before the first slash. Later entries use "12 / 31 / 2015". The
            // invariant-culture parser accepts both shapes as month/day/year, so this is 20
            // January 2016 at 10:01. Same-day readings in this list are often about 4 h 38 min
            // apart, as 5:23 and 10:01 are here.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 20 / 2016 10:01", CultureInfo.InvariantCulture), (UInt16)32));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 20 / 2016 5:23", CultureInfo.InvariantCulture), (UInt16)34));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 19 / 2016 10:51", CultureInfo.InvariantCulture), (UInt16)38));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 19 / 2016 6:14", CultureInfo.InvariantCulture), (UInt16)39));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 18 / 2016 11:43", CultureInfo.InvariantCulture), (UInt16)40));
            // Read oldest to newest, the level is 47 at 1/15 9:36, then 45 at 1/18 7:05 and 40 at
            // 11:43. The second step is 5 points in 4 h 38 min, while the first, over 2 days 21 h
            // 29 min, is only 2.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 18 / 2016 7:05", CultureInfo.InvariantCulture), (UInt16)45));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 15 / 2016 9:36", CultureInfo.InvariantCulture), (UInt16)47));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 14 / 2016 10:27", CultureInfo.InvariantCulture), (UInt16)49));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 14 / 2016 5:49", CultureInfo.InvariantCulture), (UInt16)50));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 13 / 2016 11:17", CultureInfo.InvariantCulture), (UInt16)51));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 13 / 2016 6:40", CultureInfo.InvariantCulture), (UInt16)52));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 12 / 2016 5:52", CultureInfo.InvariantCulture), (UInt16)53));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 11 / 2016 11:21", CultureInfo.InvariantCulture), (UInt16)55));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 11 / 2016 6:43", CultureInfo.InvariantCulture), (UInt16)56));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 8 / 2016 9:17", CultureInfo.InvariantCulture), (UInt16)59));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 8 / 2016 4:39", CultureInfo.InvariantCulture), (UInt16)60));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 7 / 2016 10:07", CultureInfo.InvariantCulture), (UInt16)61));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 7 / 2016 5:30", CultureInfo.InvariantCulture), (UInt16)62));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 5 / 2016 11:47", CultureInfo.InvariantCulture), (UInt16)63));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 5 / 2016 7:10", CultureInfo.InvariantCulture), (UInt16)64));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 4 / 2016 12:39", CultureInfo.InvariantCulture), (UInt16)65));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 4 / 2016 8:00", CultureInfo.InvariantCulture), (UInt16)67));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1/ 4 / 2016 3:22", CultureInfo.InvariantCulture), (UInt16)68));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 31 / 2015 6:42", CultureInfo.InvariantCulture), (UInt16)69));
            // The step from 75 at 12/30 7:33 to 69 at 12/31 6:42 is 6 points in 23 h 9 min. It
            // falls between steps of one or two points on either side.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 30 / 2015 7:33", CultureInfo.InvariantCulture), (UInt16)75));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 30 / 2015 2:53", CultureInfo.InvariantCulture), (UInt16)77));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 29 / 2015 8:21", CultureInfo.InvariantCulture), (UInt16)79));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 28 / 2015 13:50", CultureInfo.InvariantCulture), (UInt16)80));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 28 / 2015 9:12", CultureInfo.InvariantCulture), (UInt16)82));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 28 / 2015 4:34", CultureInfo.InvariantCulture), (UInt16)83));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 23 / 2015 8:43", CultureInfo.InvariantCulture), (UInt16)84));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 23 / 2015 4:05", CultureInfo.InvariantCulture), (UInt16)85));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 22 / 2015 9:34", CultureInfo.InvariantCulture), (UInt16)86));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 22 / 2015 4:57", CultureInfo.InvariantCulture), (UInt16)87));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 21 / 2015 5:48", CultureInfo.InvariantCulture), (UInt16)88));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 18 / 2015 8:21", CultureInfo.InvariantCulture), (UInt16)89));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 17 / 2015 9:12", CultureInfo.InvariantCulture), (UInt16)90));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 17 / 2015 4:34", CultureInfo.InvariantCulture), (UInt16)91));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 15 / 2015 10:54", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 15 / 2015 6:17", CultureInfo.InvariantCulture), (UInt16)93));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 14 / 2015 7:08", CultureInfo.InvariantCulture), (UInt16)96));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 11 / 2015 9:40", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 11 / 2015 5:01", CultureInfo.InvariantCulture), (UInt16)98));
            // The only rise in this list: 0 at 12/10 5:51 becomes 99 at 10:29, 4 h 38 min later.
            // The peak is 99, not 100. From this 99 to the newest reading of 32, the level falls
            // 67 points over 40 days 23 h 32 min, about 1.6 points per day.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2015 10:29", CultureInfo.InvariantCulture), (UInt16)99));
            // This is the only level-0 reading in this list. Every reading older than this one is
            // higher, falling from 93 down to here.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 10 / 2015 5:51", CultureInfo.InvariantCulture), (UInt16)0));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2015 12:35", CultureInfo.InvariantCulture), (UInt16)1));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2015 7:58", CultureInfo.InvariantCulture), (UInt16)4));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2015 3:20", CultureInfo.InvariantCulture), (UInt16)6));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 7 / 2015 8:48", CultureInfo.InvariantCulture), (UInt16)7));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 7 / 2015 4:10", CultureInfo.InvariantCulture), (UInt16)9));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 3 / 2015 12:09", CultureInfo.InvariantCulture), (UInt16)10));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 3 / 2015 7:32", CultureInfo.InvariantCulture), (UInt16)12));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 3 / 2015 2:54", CultureInfo.InvariantCulture), (UInt16)13));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 2 / 2015 13:00", CultureInfo.InvariantCulture), (UInt16)14));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 2 / 2015 8:23", CultureInfo.InvariantCulture), (UInt16)15));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 2 / 2015 3:45", CultureInfo.InvariantCulture), (UInt16)16));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 1 / 2015 9:13", CultureInfo.InvariantCulture), (UInt16)18));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 1 / 2015 4:35", CultureInfo.InvariantCulture), (UInt16)22));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 30 / 2015 10:04", CultureInfo.InvariantCulture), (UInt16)25));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 30 / 2015 5:26", CultureInfo.InvariantCulture), (UInt16)28));
            // Read oldest to newest, the level goes from 39 at 11/27 7:54 to 28 at 11/30 5:26.
            // That is 11 points over 2 days 21 h 32 min, the largest single drop between
            // neighbouring readings in this list.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 27 / 2015 7:54", CultureInfo.InvariantCulture), (UInt16)39));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 27 / 2015 3:17", CultureInfo.InvariantCulture), (UInt16)41));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 26 / 2015 13:23", CultureInfo.InvariantCulture), (UInt16)42));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 26 / 2015 8:45", CultureInfo.InvariantCulture), (UInt16)44));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 26 / 2015 4:07", CultureInfo.InvariantCulture), (UInt16)48));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 25 / 2015 4:59", CultureInfo.InvariantCulture), (UInt16)54));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 24 / 2015 10:27", CultureInfo.InvariantCulture), (UInt16)57));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 24 / 2015 5:50", CultureInfo.InvariantCulture), (UInt16)63));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 23 / 2015 11:18", CultureInfo.InvariantCulture), (UInt16)67));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 23 / 2015 6:41", CultureInfo.InvariantCulture), (UInt16)71));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 23 / 2015 2:03", CultureInfo.InvariantCulture), (UInt16)72));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 20 / 2015 13:49", CultureInfo.InvariantCulture), (UInt16)73));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 20 / 2015 9:11", CultureInfo.InvariantCulture), (UInt16)80));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 20 / 2015 4:34", CultureInfo.InvariantCulture), (UInt16)83));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 19 / 2015 10:02", CultureInfo.InvariantCulture), (UInt16)89));
            // This is the oldest reading: 93 at 11/19 5:25. From here to 0 at 12/10 5:51, the
            // level falls 93 points in 21 days 26 min, about 4.4 points per day. That is nearly
            // three times the rate after the rise at 12/10.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 19 / 2015 5:25", CultureInfo.InvariantCulture), (UInt16)93));
            // The key is a literal stating that at least 3 replacements are needed and 1 was
            // identified. It is not derived from the list, so editing the readings, for example
            // adding a second rise, leaves this text as it is.
            return new KeyValuePair<string, List<Tuple<DateTime, UInt16>>>("There is not enough toner replacement for analysis. At least 3 toner replacements are needed; only 1 toner replacement(s) were identified.", testData);
        }
        /// <summary>
        /// Builds a sparse series from 3/14/2015 16:13 (level 16) to 1/19/2016 20:18 (level 5),
        /// listed newest first, with gaps of weeks to months. Read oldest to newest, the level
        /// rises twice: 0 to 99 between 5/4 and 5/6/2015, and 5 to 99 between 11/10 and 11/11/2015.
        /// The key's text reports 2 replacements found, one short of the stated minimum of 3.
        /// </summary>
        public static KeyValuePair<string, List<Tuple<DateTime, UInt16>>> GetCannonTestData()
        {
            // A new list per call. Value[0] is the 1/19/2016 20:18 reading at level 5, so the
            // newest reading is already as low as the levels seen just before each rise.
            List<Tuple<DateTime, UInt16>> testData = new List<Tuple<DateTime, UInt16>> { };
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 19 / 2016 20:18", CultureInfo.InvariantCulture), (UInt16)5));
            // Between 1/11 18:03 (level 16) and 1/19 20:18 (level 5) there is a gap of 8 days 2 h
            // 15 min. Many other neighbouring pairs in this list are 40 h 10 min apart. An example
            // is the pair 1/8 9:43 and 1/10 1:53 below.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 11 / 2016 18:03", CultureInfo.InvariantCulture), (UInt16)16));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 10 / 2016 1:53", CultureInfo.InvariantCulture), (UInt16)22));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 8 / 2016 9:43", CultureInfo.InvariantCulture), (UInt16)24));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 6 / 2016 17:34", CultureInfo.InvariantCulture), (UInt16)34));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 5 / 2016 1:24", CultureInfo.InvariantCulture), (UInt16)37));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("1 / 3 / 2016 9:14", CultureInfo.InvariantCulture), (UInt16)46));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 31 / 2015 0:53", CultureInfo.InvariantCulture), (UInt16)48));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 29 / 2015 8:43", CultureInfo.InvariantCulture), (UInt16)52));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 27 / 2015 16:33", CultureInfo.InvariantCulture), (UInt16)54));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 22 / 2015 16:04", CultureInfo.InvariantCulture), (UInt16)57));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 20 / 2015 23:54", CultureInfo.InvariantCulture), (UInt16)60));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 17 / 2015 15:34", CultureInfo.InvariantCulture), (UInt16)64));
            // Read oldest to newest, the level falls from 73 at 12/15 23:24 to 64 at 12/17 15:34,
            // 9 points in one step. Steps in this list range from 1 to about 10 points.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 15 / 2015 23:24", CultureInfo.InvariantCulture), (UInt16)73));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 13 / 2015 15:05", CultureInfo.InvariantCulture), (UInt16)79));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 8 / 2015 14:35", CultureInfo.InvariantCulture), (UInt16)81));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 6 / 2015 22:25", CultureInfo.InvariantCulture), (UInt16)82));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 3 / 2015 14:01", CultureInfo.InvariantCulture), (UInt16)84));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("12 / 1 / 2015 21:50", CultureInfo.InvariantCulture), (UInt16)85));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 30 / 2015 5:41", CultureInfo.InvariantCulture), (UInt16)87));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 25 / 2015 5:11", CultureInfo.InvariantCulture), (UInt16)92));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 23 / 2015 13:02", CultureInfo.InvariantCulture), (UInt16)93));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 21 / 2015 20:52", CultureInfo.InvariantCulture), (UInt16)94));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 20 / 2015 4:43", CultureInfo.InvariantCulture), (UInt16)95));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 18 / 2015 12:33", CultureInfo.InvariantCulture), (UInt16)96));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 16 / 2015 20:22", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 15 / 2015 4:12", CultureInfo.InvariantCulture), (UInt16)98));
            // This 99 at 11/11 19:53 starts the newest cycle. It runs 69 days 25 min to the newest
            // reading at 1/19/2016 20:18, falling from 99 to 5.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 11 / 2015 19:53", CultureInfo.InvariantCulture), (UInt16)99));
            // Read upward, this line and the one above form a rise: 5 at 11/10 3:43 becomes 99 at
            // 11/11 19:53, 40 h 10 min later. Below, the level is 6 at 10/16 0:13, a gap of 25
            // days 3 h 30 min with only a one-point fall.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("11 / 10 / 2015 3:43", CultureInfo.InvariantCulture), (UInt16)5));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("10 / 16 / 2015 0:13", CultureInfo.InvariantCulture), (UInt16)6));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("10 / 14 / 2015 8:02", CultureInfo.InvariantCulture), (UInt16)7));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("10 / 9 / 2015 6:28", CultureInfo.InvariantCulture), (UInt16)9));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("10 / 7 / 2015 14:17", CultureInfo.InvariantCulture), (UInt16)10));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("10 / 4 / 2015 5:57", CultureInfo.InvariantCulture), (UInt16)11));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 30 / 2015 21:37", CultureInfo.InvariantCulture), (UInt16)12));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 29 / 2015 5:27", CultureInfo.InvariantCulture), (UInt16)14));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 27 / 2015 13:17", CultureInfo.InvariantCulture), (UInt16)15));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 24 / 2015 4:57", CultureInfo.InvariantCulture), (UInt16)16));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 22 / 2015 12:47", CultureInfo.InvariantCulture), (UInt16)17));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 20 / 2015 20:37", CultureInfo.InvariantCulture), (UInt16)19));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 17 / 2015 12:15", CultureInfo.InvariantCulture), (UInt16)20));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 15 / 2015 20:04", CultureInfo.InvariantCulture), (UInt16)23));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 14 / 2015 3:54", CultureInfo.InvariantCulture), (UInt16)26));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 10 / 2015 19:33", CultureInfo.InvariantCulture), (UInt16)27));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 9 / 2015 3:23", CultureInfo.InvariantCulture), (UInt16)29));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 7 / 2015 11:12", CultureInfo.InvariantCulture), (UInt16)30));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 5 / 2015 19:02", CultureInfo.InvariantCulture), (UInt16)32));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("9 / 2 / 2015 10:41", CultureInfo.InvariantCulture), (UInt16)33));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("8 / 31 / 2015 18:31", CultureInfo.InvariantCulture), (UInt16)34));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("8 / 30 / 2015 2:20", CultureInfo.InvariantCulture), (UInt16)35));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("8 / 26 / 2015 18:00", CultureInfo.InvariantCulture), (UInt16)36));
            // The level reaches 39 here at 8/25 1:49, the oldest reading of the middle cycle,
            // which falls from 39 at this point to 5 at 11/10.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("8 / 25 / 2015 1:49", CultureInfo.InvariantCulture), (UInt16)39));
            // Between 5/16/2015 9:48 (level 94) and 8/25/2015 1:49 (level 39) there are no
            // readings for 100 days 16 h 1 min. The level is lower afterwards, 55 points down, so
            // this gap does not hide a rise.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 16 / 2015 9:48", CultureInfo.InvariantCulture), (UInt16)94));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 14 / 2015 17:37", CultureInfo.InvariantCulture), (UInt16)95));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 11 / 2015 9:16", CultureInfo.InvariantCulture), (UInt16)96));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 8 / 2015 0:55", CultureInfo.InvariantCulture), (UInt16)97));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 6 / 2015 8:45", CultureInfo.InvariantCulture), (UInt16)99));
            // This is the only level-0 reading in this list. It comes 1 day 16 h 11 min after the
            // 5 at 5/3 0:24 below it.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 4 / 2015 16:35", CultureInfo.InvariantCulture), (UInt16)0));
            // Read upward, 5 at 5/3 0:24 falls to 0 at 5/4 16:35 and then rises to 99 at 5/6 8:45.
            // The rise takes 40 h 10 min, exactly the same interval as the later rise from 5 to 99
            // in November.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("5 / 3 / 2015 0:24", CultureInfo.InvariantCulture), (UInt16)5));
            // Between 3/20 21:35 (level 11) and 5/3 0:24 (level 5) there are no readings for 43
            // days 2 h 49 min, over which the level falls 6 points.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 20 / 2015 21:35", CultureInfo.InvariantCulture), (UInt16)11));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 19 / 2015 5:25", CultureInfo.InvariantCulture), (UInt16)13));
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 17 / 2015 13:14", CultureInfo.InvariantCulture), (UInt16)14));
            // This is the oldest reading: 16 at 3/14/2015 16:13, the last item in the list. The
            // level only falls from here until the rise in May, so the series opens partway
            // through a cycle.
            testData.Add(new Tuple<DateTime, UInt16>(DateTime.Parse("3 / 14 / 2015 16:13", CultureInfo.InvariantCulture), (UInt16)16));
            // The key is a literal stating that at least 3 replacements are needed and 2 were
            // identified. The two rises above, in May and in November, match that count. The text
            // would not follow edits to the readings on its own.
            return new KeyValuePair<string, List<Tuple<DateTime, UInt16>>>("There is not enough toner replacement for analysis. At least 3 toner replacements are needed; only 2 toner replacement(s) were identified.", testData);
        }
    }
}
