/*
 * Holds a fixed lookup from stage codes, written as a letter prefix and four digits, to
 * three-digit box identifiers stored as strings. The table is built once, when the class is first
 * used, and has no methods. Callers read it through CodeMap's indexer or TryGetValue.
 */
using System.Collections.Generic;

namespace MiraRex
{
    /// <summary>
    /// Lookups use the default string comparer, so keys must match exactly and case counts. A
    /// missing key throws KeyNotFoundException through the indexer, while TryGetValue returns
    /// false. Each initializer entry calls Add, so adding a key that already exists would throw and
    /// make the type fail to initialize.
    /// </summary>
    class StageId
    {
        //Per each confirmed stage id, this map contains the BOX ID
        public static readonly Dictionary<string, string> CodeMap = new Dictionary<string, string>
        {
            {"M1900", "190" },
            {"M1902", "192" },
            {"M1901", "193" },
            {"M2000", "194" },
            {"M2001", "195" },
            {"M2002", "196" },
            {"M2003", "198" },
            {"M2004", "199" },
            {"M2103", "200" },
            {"M2104", "201" },
            {"M2106", "202" },
            {"M2110", "203" },
            {"M2100", "205" },
            {"M2111", "204" },
            {"M2112", "207" },
            {"M2113", "208" },
            {"M2114", "209" },
            {"M2115", "210" },
            {"M2116", "211" },
            {"M2109", "212" },
            {"M2203", "224" },
            {"M2202", "225" },
            {"M2205", "223" },
            {"M2117", "220" },
            {"M2210", "227" },
            {"M2207", "229" },
            {"M2209", "228" },
            {"M2211", "231" },
            {"M2208", "230" },
            {"M2206", "238" },
            {"M2200", "233" },
            {"M2201", "234" },
            {"M2204", "235" },
            {"M2312", "236" },
            {"M2313", "237" },
            {"M2314", "249" },
            {"M2215", "250" },
            {"M2216", "251" },
            {"M2217", "252" },
            {"M2218", "253" },
            {"M2219", "254" },
            {"S2201", "214" },
            {"S2202", "216" },
            {"S2203", "217" },
            {"S2204", "218" },
            {"S2200", "219" },
            {"S2217", "222" },
            {"S2216", "221" },
            {"S2215", "213" },
            {"S2218", "232" },
            {"S2219", "239" },
            {"S2205", "215" },
            {"S2206", "240" },
            {"S2207", "241" },
            {"S2208", "242" },
            {"S2209", "243" },
            {"S2210", "244" },
            {"S2211", "245" },
            {"S2212", "246" },
            {"S2213", "247" },
            {"S2214", "248" },
            {"S2428", "250" },
        };
    }
}
