/*
 * Pairs a text keyword with a set handler, and in the derived type also with a get handler, and
 * finds an entry by keyword in a table of such pairs. The keyword and set handler are fixed at
 * construction. The get handler is a public field that can be replaced later.
 */
namespace EvteRel.DeviceLookup
{
    public class DeviceLookupSet
    {
        private string _keyword;
        public string keyword { get { return _keyword; } }

        private DeviceSetHandler _setHandler;
        public DeviceSetHandler SetHandler { get { return _setHandler; } }

        public DeviceLookupSet(string set_keyword, DeviceSetHandler set_SetHandler)
        {
            _keyword = set_keyword;
            _setHandler = set_SetHandler;
        }

        /// <summary>
        /// A linear scan returns the first entry whose keyword equals the given one (ordinal,
        /// case-sensitive), so with duplicate keywords the later entries are never found. A null
        /// table, or a null entry reached before a match, throws inside the try and ends in null,
        /// the same result as no match.
        /// </summary>
        public static DeviceLookupSet FindElement(DeviceLookupSet[] lookup_table, string keyword)
        {
            try
            {
                foreach (DeviceLookupSet trans in lookup_table)
                {
                    if (trans._keyword == keyword)
                        return trans;
                }
            }
            catch
            {
            }

            return null;
        }
    }

    public class DeviceLookupSetGet : DeviceLookupSet
    {
        public DeviceGetHandler GetHandler;

        public DeviceLookupSetGet(string set_keyword, DeviceSetHandler set_SetHandler, DeviceGetHandler set_GetHandler) : base(set_keyword, set_SetHandler)
        {
            GetHandler = set_GetHandler;
        }
    }
}
