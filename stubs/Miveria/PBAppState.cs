// Stand-in for the Miveria backend SDK: Miveria.PBAppState, a user's app state as the server gives it back (key and value as stored).
using System.Collections.Generic;

namespace Miveria
{
    public class PBAppState
    {
        public class Entry
        {
            public string key;
            public string value;

            public Entry(string key, string value)
            {
                this.key = key;
                this.value = value;
            }
        }

        public List<Entry> entries = new List<Entry>();
    }
}
