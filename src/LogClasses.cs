/*
 * Records relayed lines and returns them filtered by direction. Each LogItem formats its text once
 * when it is created, with the time, an arrow for the direction and the connection id. It also
 * takes a process-wide sequence number. ProxyLog keeps every item in one full list and also in a
 * list for its direction. The indexer takes a bit mask of Source values: GLOBAL or ALL return the
 * full list, and any other mask merges the chosen direction lists and sorts them back into
 * creation order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DaltaNex
{
    public class LogItem
    {
        /// <summary>
        /// Shared by every log. Ids therefore rise in creation order, and the merged lists are
        /// sorted back into order by them.
        /// </summary>
        private static int nextId = 0;

        private int id;
        public int Id
        {
            get
            {
                return id;
            }
        }

        private ProxyLog.Source source;
        public ProxyLog.Source Source
        {
            get
            {
                return source;
            }
        }

        private string data;
        public string Data
        {
            get
            {
                return data;
            }
        }

        /// <summary>
        /// True when this item's Source bit is set in filter_id: TO_SERVER (16) with filter 20
        /// gives 16 &amp; 20 = 16, so the result is true.
        /// </summary>
        public bool filter(int filter_id)
        {
            return ((Convert.ToInt16(source) & filter_id) != 0);
        }

        public LogItem(DateTime dt, string id, ProxyLog.Source source, string data)
        {
            string dts = dt.ToString("HH:mm:ss.fff");
            string id_prefix = "";

            // With id "3", FROM_CLIENT gives ">>3", TO_SERVER gives "3>>" and GLOBAL gives "<3>".
            // ALL matches no case, so its prefix stays empty.
            switch (source)
            {
                case ProxyLog.Source.FROM_CLIENT: id_prefix = ">>" + id;
                    break;
                case ProxyLog.Source.TO_CLIENT: id_prefix = "<<" + id;
                    break;
                case ProxyLog.Source.FROM_SERVER: id_prefix = id + "<<";
                    break;
                case ProxyLog.Source.TO_SERVER: id_prefix = id + ">>";
                    break;
                case ProxyLog.Source.GLOBAL: id_prefix = "<" + id + ">";
                    break;
            }

            // The stored text reads "HH:mm:ss.fff | prefix | data", and Data returns this whole
            // formatted line.
            this.data = dts + " | " + id_prefix + " | " + data;
            this.source = source;
            this.id = nextId++;
        }
    }

    public class ProxyLog
    {
        /// <summary>
        /// Each value is a single bit so they combine into a mask; ALL is 31.
        /// </summary>
        public enum Source
        {
            GLOBAL = 1,
            FROM_CLIENT = 2,
            TO_CLIENT = 4,
            FROM_SERVER = 8,
            TO_SERVER = 16,
            ALL = 1+2+4+8+16,
        }

        /// <summary>
        /// A filter of 1 (GLOBAL) or 31 (ALL) returns the live full list itself, so later Adds show
        /// up in it. Any other mask builds a new sorted list. For example, 6 merges the FROM_CLIENT
        /// and TO_CLIENT lists. GLOBAL items sit only in the full list, so a mask of 3 returns
        /// FROM_CLIENT items alone.
        /// </summary>
        public List<LogItem> this[int filter]
        {
            get
            {
                List<LogItem> list = null;

                if ((filter == Convert.ToInt32(Source.GLOBAL)) || (filter == Convert.ToInt32(Source.ALL)))
                {
                    list = fullLog;
                }
                else
                {
                    List<LogItem> merged = new List<LogItem>();
                    IEnumerable<LogItem> empty = new List<LogItem>().AsEnumerable();

                    merged.AddRange(((filter & Convert.ToInt32(Source.FROM_CLIENT)) != 0) ?
                                          fromClientLog.AsEnumerable() : empty);
                    merged.AddRange(((filter & Convert.ToInt32(Source.TO_CLIENT)) != 0) ?
                                          toClientLog.AsEnumerable() : empty);
                    merged.AddRange(((filter & Convert.ToInt32(Source.FROM_SERVER)) != 0) ?
                                          fromServerLog.AsEnumerable() : empty);
                    merged.AddRange(((filter & Convert.ToInt32(Source.TO_SERVER)) != 0) ?
                                          toServerLog.AsEnumerable() : empty);

                    merged.Sort(CompareLogItem);
                    list = merged;
                }

                return list;
            }
        }

        /// <summary>
        /// Orders items by ascending Id, which matches the order in which they were created.
        /// </summary>
        private static int CompareLogItem(LogItem x, LogItem y)
        {
            if (x.Id == y.Id)
            {
                return 0;
            }
            else if (x.Id > y.Id)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        private List<LogItem> fullLog = new List<LogItem>();
        private List<LogItem> fromClientLog = new List<LogItem>();
        private List<LogItem> toClientLog = new List<LogItem>();
        private List<LogItem> fromServerLog = new List<LogItem>();
        private List<LogItem> toServerLog = new List<LogItem>();

        /// <summary>
        /// Every item goes into the full list; GLOBAL items go into no other list.
        /// </summary>
        public void Add(LogItem item)
        {
            fullLog.Add(item);
            switch (item.Source)
            {
                case Source.FROM_CLIENT: fromClientLog.Add(item);
                    break;
                case Source.FROM_SERVER: fromServerLog.Add(item);
                    break;
                case Source.TO_CLIENT: toClientLog.Add(item);
                    break;
                case Source.TO_SERVER: toServerLog.Add(item);
                    break;
            }
        }

        public void Clear()
        {
            fullLog.Clear();
            fromClientLog.Clear();
            fromServerLog.Clear();
            toClientLog.Clear();
            toServerLog.Clear();
        }
    }
}
